// Stand-in for the TapResearch survey SDK (TapResearch; the SDK is not here): a configured app's
// placements are ready on the next frame with a survey wall; callbacks are the static delegate
// fields the game assigns.
using System;
using StandIns;
using UnityEngine;

public static class TapResearch
{
    public static Action<TRPlacement> OnPlacementReady;
    public static Action<TRPlacement> OnSurveyWallOpened;
    public static Action<TRPlacement> OnSurveyWallDismissed;
    public static Action<TRReward> OnReceiveReward;

    private static string apiToken;

    public static void Configure(string apiToken)
    {
        Debug.Log("[TapResearch] configure " + apiToken);
        TapResearch.apiToken = apiToken;
    }

    /// <summary>
    /// Raises OnPlacementReady on the next frame: a placement with a survey wall once Configure has
    /// run, else one with PlacementCode -1.
    /// </summary>
    public static void InitPlacement(string placementIdentifier)
    {
        Debug.Log("[TapResearch] init placement " + placementIdentifier);
        bool configured = apiToken != null;
        StandInRunner.Frames(() =>
        {
            if (OnPlacementReady != null)
            {
                OnPlacementReady(new TRPlacement(placementIdentifier, configured ? 0 : -1, configured));
            }
        });
    }

    public static void SetNavigationBarText(string text)
    {
        Debug.Log("[TapResearch] navigation bar text " + text);
    }

    public static void SetNavigationBarTextColor(string hexColor)
    {
        Debug.Log("[TapResearch] navigation bar text color " + hexColor);
    }

    public static void SetNavigationBarColor(string hexColor)
    {
        Debug.Log("[TapResearch] navigation bar color " + hexColor);
    }
}
