    /*
     * Sends a promo code to the rewards endpoint as a POST form carrying the device identifier and
     * the cross-promotion game name, then passes the reply to NetState. A request is skipped when
     * the code is empty, the game name is empty or HttpRequestCore is missing. An HTTP or network
     * error goes to NetState.FailedCall with the error text; any other reply body goes to
     * SuccesfullCall for parsing.
     */
    using RensaVia.NetPromo;
    using RensaVia.Http;
    using UnityEngine;
    using UnityEngine.Networking;

    public class HyperNetActions : MonoBehaviour
    {
        public static HyperNetActions instance = null;

        private void Awake()
        {
            // The first instance to wake becomes the shared one, and later ones do not replace it.
            if (instance == null)
                instance = this;
        }

        //This function receive a promo code and calls an http post to the rewards api.
        public void CallPromoCode(string promoCode)
        {
            if (!string.IsNullOrEmpty(promoCode))
            {
                // Requires a HyperCrossActions in the scene; its name is empty when no
                // interstitial is assigned.
                if (HyperCrossActions.instance.GameName != "")
                {
                    if (HttpRequestCore.Instance)
                    {
                        string rURL = "https://games.example:3979/api/claim-reward";
                        WWWForm postForm = new WWWForm();

                        postForm.AddField("uuid", SystemInfo.deviceUniqueIdentifier);
                        postForm.AddField("reward", promoCode);
                        postForm.AddField("gameName", HyperCrossActions.instance.GameName);

                        HttpRequestCore.Instance.HTTPPOST(rURL, postForm, OnPromoLoad);
                    }
                }
            }
        }

        // POST REQUEST
        private void OnPromoLoad(UnityWebRequest response)
        {
            if (!response.isHttpError && !response.isNetworkError)
            {
                NetState.SuccesfullCall(response.downloadHandler.text);
            }
            else
            {
                NetState.FailedCall(response.error);
            }
        }
    }
