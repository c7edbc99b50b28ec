// Stand-in for Unity's multipart form sections (UnityEngine.Networking; Unity is not here): the
// parts of a multipart/form-data POST.
using System.Text;

namespace UnityEngine.Networking
{
    public interface IMultipartFormSection
    {
        string sectionName { get; }

        byte[] sectionData { get; }

        string fileName { get; }

        string contentType { get; }
    }

    public class MultipartFormDataSection : IMultipartFormSection
    {
        public MultipartFormDataSection(string name, string data)
        {
            sectionName = name;
            sectionData = Encoding.UTF8.GetBytes(data ?? "");
        }

        public string sectionName { get; private set; }

        public byte[] sectionData { get; private set; }

        public string fileName
        {
            get { return null; }
        }

        public string contentType
        {
            get { return "text/plain; charset=utf-8"; }
        }
    }
}
