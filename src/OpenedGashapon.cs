using System.Collections;
using UnityEngine;
using TMPro;

/// <summary>
/// The gashapon popup. Its button takes the machine's reward while it is open and shows the time
/// left while it is closed. didOpen is kept in a static, so the ready machine opens on its own only
/// once per run, across scene loads.
/// </summary>
public class OpenedGashapon : PopUp
{
    public Gashapon gashapon;
    public Animator machineAnim;
    public TextMeshProUGUI timeText;

    static bool opened;
    const string openTrigger = "Open";

    public bool didOpen
    {
        get { return opened; }
        set { opened = value; }
    }

    protected override void ExtraOnEnable()
    {
        gashapon.CheckTimer();
        ShowTime();
    }

    public void TapMachine()
    {
        gashapon.CheckTimer();
        if (gashapon.gashaponStatus)
        {
            StartCoroutine(PlayMachine(gashapon.GetReward()));
        }
        ShowTime();
    }

    /// <summary>
    /// The rewards are paid at once and the HUD counts them up while the machine plays.
    /// </summary>
    IEnumerator PlayMachine(ChestData.ChestReward[] rewards)
    {
        foreach (ChestData.ChestReward reward in rewards)
        {
            if (reward == null)
                continue;
            uiManager.AddCoins(reward.coins, false);
            uiManager.AddPremiumCoins(reward.p_coins, false);
            if (reward.collectible)
                uiManager.collectiblesM.ObtainRandCollectible();
            else if (reward.tennisCollectible)
                uiManager.collectiblesM.ObtainTennisCollectible();
            else if (reward.trophy)
                ObtainTrophy();
        }
        uiManager.UpdateCurrencyUI();
        uiManager.UpdateCollectibles();

        // The ball, paw and paper sounds are events of the machine's clip (GashaAnim).
        MusicManager.Instance.PlayCoinG();
        yield return new WaitForSeconds(0.3f);
        MusicManager.Instance.PlayHandleG();
        machineAnim.SetTrigger(openTrigger);
        yield return new WaitForSeconds(0.5f);
        MusicManager.Instance.PlayShakeG();
    }

    /// <summary>
    /// The trophy goes to the first owned dog whose class still has one.
    /// </summary>
    void ObtainTrophy()
    {
        foreach (ShibaStats s in uiManager.shibaM.shibas)
        {
            if (uiManager.collectiblesM.HasTrophy(s.myClass))
            {
                uiManager.collectiblesM.ObtainTrophy(s.myClass);
                return;
            }
        }
    }

    void ShowTime()
    {
        timeText.gameObject.SetActive(!gashapon.gashaponStatus);
        if (!gashapon.gashaponStatus)
        {
            System.TimeSpan t = gashapon.GetTimeSpan();
            timeText.text = string.Format("{0:00}:{1:00}:{2:00}", t.Hours, t.Minutes, t.Seconds);
        }
    }
}
