// Stand-in for Unity's download handler (UnityEngine.Networking; Unity is not here): the body of a
// finished web request.
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal DownloadHandler()
        {
        }

        /// <summary>
        /// The body as received; null until the request is done.
        /// </summary>
        public byte[] data { get; internal set; }

        public string text
        {
            get { return data == null ? null : Encoding.UTF8.GetString(data); }
        }
    }
}
