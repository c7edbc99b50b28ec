/// <summary>
/// Video booster for a running mission. Its button plays a rewarded video, and the video's end
/// finishes the mission.
/// </summary>
public class PopUpAd : PopUp
{
    public int missionID;

    public void TapVideo()
    {
        HidePop();
        // AdFinish unsubscribes itself, so one video finishes one mission.
        AdsManager.RewardedAdFinish = AdFinish;
        AdsManager.ShowRewardedAd();
    }

    void AdFinish()
    {
        AdsManager.RewardedAdFinish -= AdFinish;
        uiManager.FinishVideo(ref missionID);
    }
}
