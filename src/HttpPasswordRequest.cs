using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;
public class HttpPasswordRequest : MonoBehaviour
{
    [SerializeField] private Button _acceptButton;

    [SerializeField] private TMP_InputField _inputField;

    [SerializeField] private RensaVia.Http.OnRewardResponse OnRequestSuccess;

    [SerializeField] private UnityEngine.Events.UnityEvent OnRequestError;


    private const string RewardsURL = "https://games.example:3979/api/claim-reward";

    private void Awake()
    {
        if (_acceptButton)
        {
            _acceptButton.onClick.AddListener(OnButtonClick);
        }
    }
    //when button is pressed compile all the information of the input field and send it to the server.
    private void OnButtonClick()
    {
        if (RensaVia.Http.HttpRequestCore.Instance != null)
        {
            if (!string.IsNullOrEmpty(_inputField.text))
            {
                WWWForm postForm = new WWWForm();

                postForm.AddField("uuid", SystemInfo.deviceUniqueIdentifier);
                postForm.AddField("name", UnityWebRequest.EscapeURL(_inputField.text));
                postForm.AddField("gameName", HyperCrossActions.instance.GameName);

                RensaVia.Http.HttpRequestCore.Instance.HTTPPOST(RewardsURL, postForm, OnSuccess);
            }
        }
    }

    //when the request finish, will be called this function that uses the data received and interpreted and triggered events based on the received data
    private void OnSuccess(UnityWebRequest request)
    {
        if (request.isDone && !request.isNetworkError)
        {
            RensaVia.Http.RewardResponse reward = RensaVia.Http.RewardResponseParser.ParseData(request.downloadHandler.text);
            if (reward.success == 1)
            {
                if (OnRequestSuccess != null)
                    OnRequestSuccess.Invoke(reward);
            }
            else if (OnRequestError != null)
                OnRequestError.Invoke();
        }
        else if (OnRequestError != null)
            OnRequestError.Invoke();
    }

}
