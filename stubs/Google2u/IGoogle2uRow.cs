// Stand-in for Google2u's row interface (Google2u; the editor plugin that generates the data
// classes is not here): what the generated rows implement.
namespace Google2u
{
    public interface IGoogle2uRow
    {
        string GetStringDataByIndex(int index);

        string GetStringData(string colID);
    }
}
