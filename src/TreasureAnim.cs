using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Chest reveal after a mission. SetInfo must run before the object is enabled. On enable it pays
/// the chest, shows the dog's power, offers XP_Ad, then finishes the mission and hands back to
/// UIManager.
/// </summary>
public class TreasureAnim : MonoBehaviour
{
    public UIManager uiManager;
    public XP_Ad xpAd;
    public TextMeshProUGUI coinsText;
    public TextMeshProUGUI diamondsText;
    public Image collectibleImage;
    public TextMeshProUGUI collectibleName;
    public TextMeshProUGUI dogName;
    public Image powerBar;
    public TextMeshProUGUI powerText;

    ShibaStats stats;
    ChestData.ChestReward[] rewards;
    ChestsDatas.RewardChestType chestType;
    int powerGained;
    int idMission;
    int powerShown;
    float maxPower;
    bool waitingAd;

    public void SetInfo(ShibaStats shiba, ChestData.ChestReward[] chestRewards, ChestsDatas.RewardChestType chest, int power, int missionID)
    {
        stats = shiba;
        rewards = chestRewards;
        chestType = chest;
        powerGained = power;
        idMission = missionID;
    }

    void OnEnable()
    {
        uiManager.isBusy = true;
        uiManager.loading.ExitFade();
        StartCoroutine(Reveal());
    }

    IEnumerator Reveal()
    {
        MusicManager.Instance.StopMainMusic();
        MusicManager.Instance.TreasureMusic();
        MusicManager.Instance.PlayChestDrop();

        // Coins and diamonds are paid now; the hidden HUD counts them up in FinishRewardAnim.
        int coins = 0;
        int diamonds = 0;
        Collectible collectible = null;
        foreach (ChestData.ChestReward reward in rewards)
        {
            coins += reward.coins;
            diamonds += reward.p_coins;
            if (reward.collectible)
                collectible = uiManager.collectiblesM.ObtainRandCollectible();
            else if (reward.trophy)
                collectible = uiManager.collectiblesM.ObtainTrophy(stats.myClass);
            else if (reward.tennisCollectible)
                collectible = uiManager.collectiblesM.ObtainTennisCollectible();
        }
        uiManager.AddCoins(coins, false);
        uiManager.AddPremiumCoins(diamonds, false);

        coinsText.text = coins + "";
        diamondsText.text = diamonds + "";
        collectibleImage.gameObject.SetActive(collectible != null);
        collectibleName.text = "";
        if (collectible != null)
        {
            collectibleImage.sprite = collectible.GetPreviewSprite();
            collectibleName.text = LanguageWizard.GetColText(collectible.GetName());
        }
        yield return new WaitForSeconds(1f);
        MusicManager.Instance.PlayReward();
        yield return new WaitForSeconds(1f);

        // The bar shows the power the mission will add; MissionsController adds it at the end.
        MusicManager.Instance.PlayShibaAppear();
        dogName.text = LanguageWizard.GetDogText(stats.myName);
        powerShown = stats.power;
        maxPower = MissionsController.Instance.actionData.GetMaxPowerToLevel(ref stats.level);
        ShowPower(powerGained);
        yield return new WaitForSeconds(1f);
        MusicManager.Instance.EndFillBar();

        // The dog poses while XP_Ad counts down; it calls ContinuePose, or GainExtraPower after
        // its video. There is no offer during the tutorial or without an ad.
        MusicManager.Instance.PlayExpPose();
        waitingAd = !uiManager.myTutorial.gameObject.activeSelf && AdsManager.AdvertisementReady();
        xpAd.gameObject.SetActive(waitingAd);
        while (waitingAd)
        {
            yield return null;
        }
        yield return new WaitForSeconds(1f);

        uiManager.loading.DoWhiteFade();
        yield return new WaitForSeconds(0.4f);
        MusicManager.Instance.StopTreasureM();
        MusicManager.Instance.PlayMainMusic();
        MissionsController.Instance.FinishMission(ref idMission, chestType);
        uiManager.FinishRewardAnim(collectible != null, stats, collectible);
    }

    void ShowPower(int gained)
    {
        powerShown += gained;
        powerText.text = "+" + gained;
        powerBar.fillAmount = Mathf.Clamp01(powerShown / maxPower);
        MusicManager.Instance.PlayFillBar();
        if (powerShown >= maxPower)
        {
            MusicManager.Instance.PlayLevel();
        }
    }

    public void ContinuePose()
    {
        waitingAd = false;
    }

    /// <summary>
    /// The video doubles the mission's power for the dog.
    /// </summary>
    public void GainExtraPower()
    {
        uiManager.shibaM.IncreasePowerToShiba(ref stats.index, powerGained);
        ShowPower(powerGained);
        waitingAd = false;
    }
}
