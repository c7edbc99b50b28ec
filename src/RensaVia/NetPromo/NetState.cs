/*
 * Passes the result of a reward claim to subscribers: SuccesfullCall parses the JSON response into
 * a Reward and raises SuccesfullPromoEvent, while FailedCall logs the error and raises
 * FailedPromoEvent.
 */
using System;
using UnityEngine;

namespace RensaVia.NetPromo
{
  public static class NetState
  {
    public const string REWARD_URL = "https://rensavia.com:3979/api/claim-reward";


    public delegate void RewardSuccessEvent(RensaVia.NetPromo.Reward netReward);


    public delegate void RewardFailedEvent(string response);


    public static event NetState.RewardSuccessEvent SuccesfullPromoEvent;


    public static event NetState.RewardFailedEvent FailedPromoEvent;


    public static void SuccesfullCall(string response)
    {
      Debug.Log(string.Format("WWW Succes: {0}", response));
      Reward netReward = JsonUtility.FromJson<Reward>(response);
      if (NetState.SuccesfullPromoEvent == null)
        return;
        NetState.SuccesfullPromoEvent(netReward);
    }


    public static void FailedCall(string error)
    {
      Debug.Log(string.Format("WWW Error: {0}", error));
      if (NetState.FailedPromoEvent == null)
        return;
      NetState.FailedPromoEvent(error);
    }

    /// <summary>
    /// Only lowercases and removes spaces, so "Big Fun Game" becomes "bigfungame"; tabs and other
    /// characters stay.
    /// </summary>
    public static string SlugKey(string s)
    {
      s = s.ToLower();
      s = s.Replace(" ", "");
      return s;
    }
  }
}
