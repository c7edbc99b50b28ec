/*
 * Shows the TV ad objects when mission counts allow it and an ad is ready. A click hides them and
 * plays a rewarded ad, and coins are granted when it finishes.
 */
using UnityEngine;

public class TV_AdManager : MonoBehaviour
{
    [SerializeField] Currency currency;
    [SerializeField] GameObject[] tv_Ads;
    [SerializeField] GeneralData g_data;
    

    public void PlayAd()
    {
        // Plain assignment replaces any earlier handler, and AdFinish unsubscribes itself after
        // paying out.
        AdsManager.RewardedAdFinish = AdFinish;

        for (int i = 0; i < tv_Ads.Length; i++)
        {
            tv_Ads[i].SetActive(false);
        }
        AdsManager.ShowRewardedAd();
    }

    void AdFinish()
    {
        // The integer overload excludes the maximum, giving 100 to 299 coins.
        int reward = UnityEngine.Random.Range(100, 300);
        currency.AddCoins(reward);
        UIManager.Instance.UpdateCurrencyUI(false);

        AdsManager.RewardedAdFinish -= AdFinish;
    }

    void Start()
    {
        UpdateTVADs();
    }
    public void UpdateTVADs()
    {
        // For example, 5 taken and 6 finished passes the check, while 7 finished leaves the ads in
        // their current state.
        if (g_data.missionsTaken > 4 && g_data.missionsFinished % 3 == 0)
        {
            for (int i = 0; i < tv_Ads.Length; i++)
            {
                if (Hyper.Ads.IsAdAvaible() == true)
                    tv_Ads[i].SetActive(true);
                else
                    tv_Ads[i].SetActive(false);
            }
        }
    }
}
