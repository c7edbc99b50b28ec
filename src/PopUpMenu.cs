/*
 * Routes taps on the main menu's buttons to UIManager actions and closes the popup on Escape. The
 * settings, store and recruit taps call HidePop before opening their panel. The other taps leave
 * the menu open, and the missions tap does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class PopUpMenu : PopUp
{

    public void TapBarracks()
    {
        // Already in the Barracks scene, so the tap only closes the menu instead of loading the
        // scene again.
        if (SceneManager.GetActiveScene().name == "Barracks")
        {
            HidePop();
        }
        else
            uiManager.GoBarracks();

    }
    public void TapShibindex()
    {
        uiManager.ToggleShibindex();
    }
    public void TapMissions()
    {
    }
    public void TapTraining()
    {
        uiManager.GoDigMinigame();
    }
    public void TapControl() {
        uiManager.GoControlRoom();
    }
    public void TapTrophies()
    {
        uiManager.ToggleTreasureCanvas(true);
    }
    public void TapGashapon()
    {
        uiManager.ToggleGashapon(true);
    }
    public void TapTreasures()
    {
        uiManager.OpenTreasureIndex();
    }

    public void TapSettings()
    {
        HidePop();
        uiManager.ToggleSettings(true);
    }

    public void TapStore()
    {
        HidePop();
        uiManager.ToggleStore(true);
    }

    public void TapShiba()
    {
        HidePop();
        uiManager.TapNewRecruit();
    }

    public void DeleteData()
    {
        DeleteSaveData.DeleteData?.Invoke();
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
