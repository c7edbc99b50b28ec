// Stand-in for UnityEngine's WWW (Unity is not here): a GET through the UnityWebRequest stand-in,
// started when made; a coroutine can yield on it until it is done.
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private readonly UnityWebRequest request;

        public WWW(string url)
        {
            request = UnityWebRequest.Get(url);
            request.SendWebRequest();
        }

        public bool isDone
        {
            get { return request.isDone; }
        }

        /// <summary>
        /// null while in progress and on success.
        /// </summary>
        public string error
        {
            get { return request.error; }
        }

        public byte[] bytes
        {
            get { return request.downloadHandler.data ?? new byte[0]; }
        }

        /// <summary>
        /// Loads the downloaded PNG into tex (its size becomes the image's).
        /// </summary>
        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (tex != null && isDone)
            {
                tex.LoadImage(bytes);
            }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }
    }
}
