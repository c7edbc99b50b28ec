/*
 * Holds cross-promotion game data in static fields that PlayerPrefs backs. SuccesfullCall stores
 * the raw JSON response and the current time, parses the response and raises SuccessGamesEvent;
 * FailedCall logs the error and raises FailedGameEvent. The games getter returns null when no
 * timestamp is stored or when it is more than a day old; otherwise it parses the stored JSON on
 * first use. OnCacheFound raises the success event with whatever games returns.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace RensaVia.CrossPromotion
{
  public static class CrossPromotionState
  {
    /// <summary>
    /// Timestamps are stored to the minute in the invariant culture, so the stored string parses
    /// the same way under any device locale.
    /// </summary>
    public const string DATE_FORMAT = "yyyy-MM-dd HH:mm";
    public const string URL = "https://rensavia.com/api/game/";
    public const string LAST_UPDATED_KEY = "HYPER_CROSS_PROMOTION_LAST_UPDATED";
    public const string JSON_STRING_KEY = "HYPER_CROSS_PROMOTION_JSON_STRING";
    private static DateTime? _lastUpdated;
    private static HyperGame[] _games;

    public static DateTime? lastUpdated
    {
      get
      {
        // Loaded from PlayerPrefs on first read; the setter does not write null, so setting null
        // clears only the in-memory copy.
        if (!CrossPromotionState._lastUpdated.HasValue && PlayerPrefs.HasKey(CrossPromotionState.LAST_UPDATED_KEY))
          CrossPromotionState._lastUpdated = DateTime.ParseExact(PlayerPrefs.GetString(CrossPromotionState.LAST_UPDATED_KEY), CrossPromotionState.DATE_FORMAT, CultureInfo.InvariantCulture);
        return CrossPromotionState._lastUpdated;
      }
      set
      {
        CrossPromotionState._lastUpdated = value;
        if (!CrossPromotionState._lastUpdated.HasValue)
          return;
        PlayerPrefs.SetString(CrossPromotionState.LAST_UPDATED_KEY, CrossPromotionState._lastUpdated.Value.ToString(CrossPromotionState.DATE_FORMAT, CultureInfo.InvariantCulture));
        Debug.Log(string.Format("{0} {1}", "Last updated:", PlayerPrefs.GetString(CrossPromotionState.LAST_UPDATED_KEY)));
      }
    }

    public static HyperGame[] games
    {
      get
      {
        Debug.Log(string.Format("Last updated: {0}", CrossPromotionState.lastUpdated));
        DateTime? lastUpdated = CrossPromotionState.lastUpdated;
        if (!lastUpdated.HasValue)
          return null;
        lastUpdated = CrossPromotionState.lastUpdated;
        // Data more than one day old counts as absent: if it was stored at 10:00, it still counts
        // at 10:00 the next day and returns null just after that.
        if ((DateTime.Now - lastUpdated.Value).TotalDays > 1.0)
          return null;
        if (CrossPromotionState._games == null && PlayerPrefs.HasKey(CrossPromotionState.JSON_STRING_KEY))
          CrossPromotionState._games = JsonUtility.FromJson<HyperGames>(PlayerPrefs.GetString(CrossPromotionState.JSON_STRING_KEY)).games;
        return CrossPromotionState._games;
      }
      set => CrossPromotionState._games = value;
    }

    public static event CrossPromotionState.CrossPromotionSuccessEvent SuccessGamesEvent;

    public static event CrossPromotionState.CrossPromotionFailedEvent FailedGameEvent;

    public static void SuccesfullCall(string response)
    {
      Debug.Log(string.Format("WWW Succes: {0}", response));
      // The response and the time are saved before parsing, so a response without games still
      // restarts the one-day window.
      PlayerPrefs.SetString(CrossPromotionState.JSON_STRING_KEY, response);
      CrossPromotionState.lastUpdated = DateTime.Now;
      HyperGames hyperGames = JsonUtility.FromJson<HyperGames>(response);
      if (hyperGames.games == null)
        return;
      CrossPromotionState.games = hyperGames.games;
      if (CrossPromotionState.SuccessGamesEvent == null)
        return;
      CrossPromotionState.SuccessGamesEvent(CrossPromotionState.games);
    }

    public static void FailedCall(string error)
    {
      Debug.Log(string.Format("WWW Error: {0}", error));
      if (CrossPromotionState.FailedGameEvent == null)
        return;
      CrossPromotionState.FailedGameEvent(error);
    }

    public static void OnCacheFound()
    {
      // If the stored data is missing or older than a day, the event receives null.
      if (CrossPromotionState.SuccessGamesEvent == null)
        return;
      CrossPromotionState.SuccessGamesEvent(CrossPromotionState.games);
    }

    public delegate void CrossPromotionFailedEvent(string response);

    public delegate void CrossPromotionSuccessEvent(HyperGame[] games_list);
  }
}
