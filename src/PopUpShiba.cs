/*
 * Action popup for a selected shiba. Training closes it and opens training selection, and
 * HidePopExtra closes it and zooms the view out only when asked to.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class PopUpShiba : PopUp
{
    public Button missionButton;
    public Button trainingButton;

    protected override void ExtraOnEnable()
    {
        base.ExtraOnEnable();
    }
    public void TapTrain()
    {
        HidePop();
        uiManager.SelectTraining();
    }

    public void GoBarracks() {
		uiManager.GoBarracks();
	}

    public void HidePopExtra( bool mustHide)
    {
        base.HidePop();
        if (mustHide)
        {
            uiManager.DoZoomOut();
        }
    }
}
