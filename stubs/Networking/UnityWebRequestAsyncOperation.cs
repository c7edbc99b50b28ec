// Stand-in for Unity's UnityWebRequestAsyncOperation (UnityEngine.Networking; Unity is not here):
// what SendWebRequest returns; a coroutine yielding it resumes once the request is done.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation()
        {
        }
    }
}
