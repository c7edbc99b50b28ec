/*
 * Asks the player to confirm recruiting a new shiba for premium coins. The price is looked up and
 * shown each time the popup opens. A short balance closes the popup and opens the store.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PopUpRecruit : PopUp
{

    public TextMeshProUGUI message;
    public TextMeshProUGUI currencyText;
    public Image backImage;
    public ActionCostData actionCost;
    int recruitCost = 0;

    protected override void ExtraOnEnable()
    {
        GetRecruitCost();
        backImage.color = Color.white;
        MusicManager.Instance.PlayMachineStart();
    }

    public void TapYesRecruit()
    {
        // The coins are removed before the recruit, and the currency display is refreshed
        // afterwards so it shows the new balance.
        if (uiManager.currency.HasPremiumCoinsToSpend(recruitCost))
        {
            uiManager.currency.RemovePremiumCoins(recruitCost);
            uiManager.RecruitShiba();
            uiManager.UpdateCurrencyUI();
            HidePop();
        }
        else
        {
            HidePop();
            uiManager.ToggleStore(true);
        }
    }

    private void GetRecruitCost()
    {
        // The count of owned shibas is the index of the next one: with 4 owned, the cost at index
        // 4 is the fifth shiba's price.
        int shibaIndex = uiManager.shibaM.shibas.Count;
        recruitCost = actionCost.GetShibaCost(shibaIndex);
        currencyText.text = recruitCost + "";
    }


    // Update is called once per frame
    public void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            HidePop();
        }
    }
}
