/*
 * JSON shape for a reward reply: an integer success flag, a message, and an array of reward
 * entries. ParseData builds it with JsonUtility, which matches public fields by name.
 * OnRewardResponse lets handlers for a parsed reply be attached as a UnityEvent.
 */
using UnityEngine;

namespace RensaVia.Http
{
    [System.Serializable]
    public class OnRewardResponse : UnityEngine.Events.UnityEvent<RewardResponse>
    { }

    //Http Response
    [System.Serializable]
    public class RewardResponseData
    {
        public string reply;
        public int quantity;
        public string reward_type_id;
        public string reward_name;
    }

    [System.Serializable]
    public class RewardResponse
    {
        public int success;
        public string message;
        public RewardResponseData[] data;
    }

    public class RewardResponseParser
    {
        public static RewardResponse ParseData(string data)
        {
            return JsonUtility.FromJson<RewardResponse>(data);
        }
    }

}
