/*
 * Shows the coin cost of the next training action each time it opens and resets the bar tint to
 * white. NotEnough shakes the panel and tints the bar pink.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PopUpTraining : PopUp
{

    public TextMeshProUGUI costText;
    public Image imageBarra;
    public ActionCostData actionCost;
    int trainingCost = 0;

    protected override void ExtraOnEnable()
    {
        UpdateCost();
        imageBarra.color = Color.white;
    }

    public void TapDig()
    {

    }

    private void UpdateCost()
    {
        int actionValue = uiManager.GetActionNumber();
        trainingCost = actionCost.GetActionCoinCost(ref actionValue);
        costText.text = trainingCost + "";
    }

    public void NotEnough()
    {
        ShakePanel();
        imageBarra.color = new Color(248f/255f, 125f/255f, 194f/255f);
    }
}
