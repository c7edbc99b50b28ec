/*
 * Runs a four-step countdown offering a rewarded ad, then resumes the treasure animation. Each
 * enable restarts the countdown, and each step shows the video icon for 0.3 s and then the number
 * for 0.7 s, counting 4 to 1 over about 4 s. Reaching the end calls ContinuePose and hides the
 * object. Tapping stops the countdown and starts the ad instead, and the ad's finish calls
 * GainExtraPower.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;


public class XP_Ad : MonoBehaviour
{
    [SerializeField] private TreasureAnim myTreasureAnim;
    [SerializeField] private TextMeshProUGUI timerText;
    [SerializeField] private GameObject videoIcon;

    private void OnEnable()
    {
        StopAllCoroutines();
        StartCoroutine(StartCountDown());
    }

    private IEnumerator StartCountDown()
    {
        for (int i = 4; i > 0; i--)
        {
            videoIcon.SetActive(true);
            timerText.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.3f);
            videoIcon.SetActive(false);
            timerText.gameObject.SetActive(true);
            timerText.text = i.ToString();
            yield return new WaitForSeconds(0.7f);
        }

        myTreasureAnim.ContinuePose();
        gameObject.SetActive(false);
    }

    public void TapButton()
    {
        // Assigned, not added: a listener left by an ad that never finished is dropped, and
        // AdFinish unsubscribes itself, so one tap grants one bonus.
        AdsManager.RewardedAdFinish = AdFinish;
        AdsManager.ShowRewardedAd();
        StopAllCoroutines();
    }

    private void AdFinish()
    {
        myTreasureAnim.GainExtraPower();
        gameObject.SetActive(false);
        AdsManager.RewardedAdFinish -= AdFinish;
    }
}
