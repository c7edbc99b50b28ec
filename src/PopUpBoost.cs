using TMPro;

/// <summary>
/// Coin booster for a running mission. UIManager.ChargeBooster calls SetInfo before enabling it.
/// </summary>
public class PopUpBoost : PopUp
{
    public TextMeshProUGUI costText;

    int missionID;
    int boostCost;

    public void SetInfo(int actionId, int cost, ActionsPanels panel)
    {
        missionID = actionId;
        boostCost = cost;
        costText.text = cost + "";
    }

    /// <summary>
    /// Pays the cost and finishes the mission at once, as a watched video does.
    /// </summary>
    public void TapConfirm()
    {
        HidePop();
        uiManager.currency.RemoveCoins(boostCost);
        uiManager.UpdateCurrencyUI();
        uiManager.FinishMission(ref missionID);
    }
}
