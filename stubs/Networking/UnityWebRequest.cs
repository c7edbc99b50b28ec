// Stand-in for Unity's UnityWebRequest (UnityEngine.Networking; Unity is not here): real HTTP
// through HttpClient to the hosts that the GAME_HOST_MAP setting maps (see HostMap); any other
// host gives a network error without being called. The request finishes in the frame loop, so a
// coroutine can yield on SendWebRequest().
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using StandIns;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        /// <summary>
        /// Requests give up after 30 seconds here, whereas Unity's UnityWebRequest has no timeout
        /// by default (timeout 0).
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        private readonly HttpContent content;
        private UnityWebRequestAsyncOperation operation;

        private UnityWebRequest(string url, string method, HttpContent content)
        {
            this.url = url;
            this.method = method;
            this.content = content;
            downloadHandler = new DownloadHandler();
        }

        public string url { get; private set; }

        public string method { get; private set; }

        public DownloadHandler downloadHandler { get; private set; }

        public bool isDone { get; private set; }

        public bool isNetworkError { get; private set; }

        public bool isHttpError { get; private set; }

        /// <summary>
        /// null while in progress and on success; set for network and HTTP errors.
        /// </summary>
        public string error { get; private set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET", null);
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, "POST", new FormUrlEncodedContent(formData.fields));
        }

        public static UnityWebRequest Post(string uri, List<IMultipartFormSection> multipartFormSections)
        {
            MultipartFormDataContent multipart = new MultipartFormDataContent();
            foreach (IMultipartFormSection section in multipartFormSections)
            {
                ByteArrayContent part = new ByteArrayContent(section.sectionData);
                if (section.fileName != null)
                {
                    multipart.Add(part, section.sectionName, section.fileName);
                }
                else
                {
                    multipart.Add(part, section.sectionName);
                }
            }
            return new UnityWebRequest(uri, "POST", multipart);
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        /// <summary>
        /// Starts the request; the operation is done, and isDone true, once the answer (or the
        /// failure) has arrived.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call returns the same operation here; Unity's UnityWebRequest throws an
            // InvalidOperationException when a request that was already sent is sent again.
            if (operation != null)
            {
                return operation;
            }
            operation = new UnityWebRequestAsyncOperation();
            Uri target = HostMap.Resolve(url);
            if (target == null)
            {
                Debug.Log("[web] " + method + " " + url + ": host not mapped (" + HostMap.Setting + "), not called");
                StandInRunner.Frames(() => Finish(0, null, "Cannot resolve destination host"));
                return operation;
            }
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), target) { Content = content };
            Task<(int, string, byte[])> task = Task.Run(async () =>
            {
                using (HttpResponseMessage response = await client.SendAsync(message))
                {
                    return ((int)response.StatusCode, response.ReasonPhrase, await response.Content.ReadAsByteArrayAsync());
                }
            });
            StandInRunner.Add(() =>
            {
                if (!task.IsCompleted)
                {
                    return false;
                }
                if (task.IsCompletedSuccessfully)
                {
                    (int status, string reason, byte[] body) = task.Result;
                    string statusError = status >= 400 ? "HTTP/1.1 " + status + " " + reason : null;
                    Finish(status, body, statusError);
                }
                else
                {
                    Finish(0, null, "Cannot connect to destination host");
                }
                return true;
            });
            return operation;
        }

        private void Finish(long status, byte[] body, string error)
        {
            downloadHandler.data = body ?? new byte[0];
            this.error = error;
            isNetworkError = status == 0;
            isHttpError = status >= 400;
            isDone = true;
            Debug.Log("[web] " + method + " " + url + " -> " + (error ?? status.ToString()));
            operation.Complete();
        }
    }
}
