using UnityEngine;

/// <summary>
/// The HUD's parts. Each toggle shows or hides one of them.
/// </summary>
public class GeneralMenu : MonoBehaviour
{
    public GameObject mapIcon;
    public GameObject mapCloseIcon;
    public GameObject topUI;
    public GameObject bottomUI;
    public GameObject buttons;
    public GameObject menuButton;
    public GameObject storeIcon;
    public GameObject gashaIcon;
    public GameObject treasureIcon;

    /// <summary>
    /// While the map is open its button shows the close icon.
    /// </summary>
    public void ChangeMapButton(bool isMapOpen)
    {
        mapIcon.SetActive(!isMapOpen);
        mapCloseIcon.SetActive(isMapOpen);
    }

    public void ToggleTopUI(bool isShowing)
    {
        topUI.SetActive(isShowing);
    }

    public void ToggleBottomUI(bool isShowing)
    {
        bottomUI.SetActive(isShowing);
    }

    public void ToggleButtons(bool isShowing)
    {
        buttons.SetActive(isShowing);
    }

    public void ToggleMenuButton(bool isShowing)
    {
        menuButton.SetActive(isShowing);
    }

    public void ToggleStore(bool isOpen)
    {
        storeIcon.SetActive(isOpen);
    }

    public void ToggleGasha(bool isOpen)
    {
        gashaIcon.SetActive(isOpen);
    }

    public void ToggleTreasure(bool isOpen)
    {
        treasureIcon.SetActive(isOpen);
    }
}
