// Stand-in for the TapResearch survey SDK's placement (TRPlacement; the SDK is not here): showing
// its survey wall raises opened, a reward and dismissed, one a frame.
using StandIns;
using UnityEngine;

public class TRPlacement
{
    private const int SURVEY_REWARD = 10;

    private static int transactions;

    public TRPlacement(string placementIdentifier, int placementCode, bool isSurveyWallAvailable)
    {
        PlacementIdentifier = placementIdentifier;
        PlacementCode = placementCode;
        IsSurveyWallAvailable = isSurveyWallAvailable;
    }

    public string PlacementIdentifier { get; private set; }

    /// <summary>
    /// -1 when the placement failed.
    /// </summary>
    public int PlacementCode { get; private set; }

    public bool IsSurveyWallAvailable { get; private set; }

    public bool HasHotSurvey { get; private set; }

    public void ShowSurveyWall()
    {
        if (!IsSurveyWallAvailable)
        {
            Debug.Log("[TapResearch] no survey wall on " + PlacementIdentifier);
            return;
        }
        Debug.Log("[TapResearch] showing survey wall " + PlacementIdentifier);
        TRReward reward = new TRReward("tr-" + (++transactions), "Coins", SURVEY_REWARD);
        StandInRunner.Frames(
            () => TapResearch.OnSurveyWallOpened?.Invoke(this),
            () =>
            {
                Debug.Log("[TapResearch] reward " + reward.RewardAmount + " " + reward.CurrencyName);
                TapResearch.OnReceiveReward?.Invoke(reward);
            },
            () =>
            {
                Debug.Log("[TapResearch] survey wall dismissed");
                TapResearch.OnSurveyWallDismissed?.Invoke(this);
            });
    }
}
