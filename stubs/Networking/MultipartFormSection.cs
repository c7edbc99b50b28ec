// Stand-in for Unity's multipart form section (UnityEngine.Networking; Unity is not here): a part
// of a multipart/form-data POST.
namespace UnityEngine.Networking
{
    public interface IMultipartFormSection
    {
        string sectionName { get; }

        byte[] sectionData { get; }

        string fileName { get; }
    }
}
