    /*
     * Drives a promo-code text field. On submit it checks the text against this game's secret
     * list, then against a fixed set of cheat words, and only otherwise sends it through
     * HyperNetActions. Secrets and cheats are reported to Unity Analytics instead of the server,
     * and a cheat word is replaced in the field. Server outcomes come back through NetState events
     * that are subscribed on Awake and removed on destroy: a success for another game shows a
     * mismatch notice, a success for this game shows the reply, and a failure shows a sad emote.
     * The field is cleared each time the object is enabled.
     */
    using System.Collections;
    using System.Collections.Generic;
    using RensaVia.NetPromo;
    using RensaVia.Http;
    using TMPro;
    using UnityEngine;
    using UnityEngine.Analytics;
    using UnityEngine.UI;
    using UnityEngine.Networking;

    /// <summary>
    /// One entry of a game's secret list; only secret, roomID and secretID are read in this file.
    /// </summary>
    [System.Serializable]
    public class SecretPassword
    {
        public string secret;
        public int roomID;
        public int secretID;
        public int[] itemIDs;
        public string answer;

    }

    [RequireComponent(typeof(TMP_InputField))]
    public class HyperNetInputField : MonoBehaviour
    {
        #region INSTANCE
        private TMP_InputField _inputField;
        /// <summary>
        /// Fetched on first access and cached, so callers do not depend on Awake having run.
        /// </summary>
        public TMP_InputField inputField
        {
            get
            {
                if (_inputField == null)
                    _inputField = GetComponent<TMP_InputField>();
                return _inputField;
            }
        }
        #endregion

        //Specific game secrets in dict, 
        public SecretPassword[] secretKeys;

        private void Awake()
        {
            NetState.SuccesfullPromoEvent += OnRewardSuccess; //when response is 1
            NetState.FailedPromoEvent += OnRewardFailed; //When codes doesn't exists.
        }

        // A destroyed field left listening would throw and keep the answer from the live one.
        private void OnDestroy()
        {
            NetState.SuccesfullPromoEvent -= OnRewardSuccess;
            NetState.FailedPromoEvent -= OnRewardFailed;
        }

        // Use this for initialization
        private void OnEnable()
        {
            inputField.text = "";
        }

        //Check if there is an actual code on the game
        private bool IsGameSecret()
        {
            // Both sides are lowered before comparing, so secrets match in any letter case, and
            // the first match ends the search.
            for (int i = 0; i < secretKeys.Length; i++)
            {
                if (secretKeys[i].secret.ToLower() == inputField.text.ToLower())
                {
                    int gamePref = PlayerPrefs.GetInt("SecretGems_R" + secretKeys[i].roomID + "_S" + secretKeys[i].secretID);
                    return true;
                }
            }

            return false;
        }

        private bool IsCheat()
        {
            // Cheat words must match exactly, including case, unlike secrets.
            if (inputField.text == "GimmeALLNoW")
                return true;
            if (inputField.text == "ReloadSpecialDeal")
                return true;
            if (inputField.text == "ReloadRoomDeal")
                return true;
            if (inputField.text == "ReloadUltimateDeal")
                return true;
            if (inputField.text == "ReloadMoreGamesDeal")
                return true;
            if (inputField.text == "ShowKiipAd")
                return true;

            return false;
        }

        //CALL Promo Code button
        public void CallPromoCode()
        {
            // Without HyperNetActions nothing happens, not even the secret or cheat checks.
            if (HyperNetActions.instance == null) return;

            // A secret takes precedence over a cheat word and over the server call.
            if (IsGameSecret())
            {
                // The event name carries the typed text exactly as entered.
                Analytics.CustomEvent("Secret:_" + inputField.text);
            }

            else if (IsCheat())
            {
                string eventName = "Cheater";
                Dictionary<string, object> dataNV = new Dictionary<string, object>();

                dataNV.Add("Code", inputField.text);

                Analytics.CustomEvent(eventName, dataNV);
                inputField.text = "Cheater cheater!"; //Prevent people from abusing
            }
            else
            {
                HyperNetActions.instance.CallPromoCode(inputField.text);
            }
        }

        //PROMO CODE REQUEST SUCCESSFULL
        private void OnRewardSuccess(Reward reward)
        {
            Debug.Log("Reward: " + reward.game);

            // A reward for a different game is refused by comparing its game with the
            // cross-promotion game name.
            if (reward.game != HyperCrossActions.instance.GameName)
            {
                inputField.text = "Wrong game!";
                return;
            }

            inputField.text = reward.reply;
        }

        //PROMO CODE REQUEST FAILED
        private void OnRewardFailed(string data)
        {
            inputField.text = "u.u"; // emote regret.

            StartCoroutine(ShakeRoutine());
        }

        private IEnumerator ShakeRoutine()
        {
            float shakeEnd = Time.time + 0.5f;

            while (Time.time < shakeEnd)
            {
                yield return new WaitForSeconds(0.03f);
            }
        }
    }
