/*
 * Scene component that runs HTTP requests as coroutines. Instance is found lazily with
 * FindObjectOfType and then cached. HTTPGET and the two HTTPPOST overloads each start a coroutine
 * that builds a UnityWebRequest, waits for it to finish, and passes the request object to the
 * callback. The callback receives the request whether the call succeeded or failed, so it must
 * check the result itself. The POST overloads differ only in the form type: multipart sections or
 * WWWForm.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System; 

namespace RensaVia.Http
{
    public class HttpRequestCore : MonoBehaviour
    {
        static HttpRequestCore instance;

        public static HttpRequestCore Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = (HttpRequestCore)FindObjectOfType(typeof(HttpRequestCore));
                }

                return instance;
            }
        }

        public void HTTPGET(string URL, Action<UnityWebRequest> action)
        {
            // A null callback means no request is sent at all.
            if (action != null)
            {
                StartCoroutine(GET_CALL(URL, action));
            }
        }

        public void HTTPPOST(string URL, List<IMultipartFormSection> formData, Action<UnityWebRequest> action)
        {
            if (action != null)
            {
                StartCoroutine(POST_CALL(URL, formData, action));
            }
        }

        public void HTTPPOST(string URL, WWWForm formData, Action<UnityWebRequest> action)
        {
            if (action != null)
            {
                StartCoroutine(POST_CALL(URL, formData, action));
            }
        }

        IEnumerator GET_CALL(string URL, Action<UnityWebRequest> action)
        {
            UnityWebRequest www = UnityWebRequest.Get(URL);

            // Suspends the coroutine until the request completes, so the callback runs on a later
            // frame.
            yield return www.SendWebRequest();

            action.Invoke(www);
        }

        IEnumerator POST_CALL(string URL, List<IMultipartFormSection> formData, Action<UnityWebRequest> action)
        {
            UnityWebRequest www = UnityWebRequest.Post(URL, formData);

            yield return www.SendWebRequest();

            action.Invoke(www);
        }

        IEnumerator POST_CALL(string URL, WWWForm formData, Action<UnityWebRequest> action)
        {
            UnityWebRequest www = UnityWebRequest.Post(URL, formData);

            yield return www.SendWebRequest();

            action.Invoke(www);
        }
    }
}
