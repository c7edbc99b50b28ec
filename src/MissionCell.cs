/*
 * Acts as one page in the horizontal mission carousel, with arrow buttons that move the snap view
 * one screen back or forward. Start wires the cell, left and right buttons to their handlers.
 * SetupInfo, ClickCell and Close have empty bodies, so the mission, manager and snap passed in are
 * not stored.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.UI.Extensions;

public class MissionCell : MonoBehaviour
{

    public TextMeshProUGUI missionNameText;
    public GameObject[] team;
    public TextMeshProUGUI[] teamTexts;
    public Image treasureImage;
    public TextMeshProUGUI treasureText;
    public MissionListUI myUI;
    public UIManager uiManager;
    public MissionStats mStats;
    public Button leftButton;
    public Button rightButton;
    public HorizontalScrollSnap scrollSnap;

    Button myButton;

    void Start()
    {
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(ClickCell);
        leftButton.onClick.AddListener(ClickLeft);
        rightButton.onClick.AddListener(ClickRight);
    }

    public void SetupInfo(MissionStats missionS, UIManager uiM, HorizontalScrollSnap snap)
    {
    }

    /// <summary>
    /// Uses the button cached in Start, so it must not be called before Start has run.
    /// </summary>
    public void MakeUnavailable()
    {
        myButton.interactable = false;
    }

    void ClickCell()
    {
    }

    /// <summary>
    /// Pages through the scrollSnap field, not the snap passed to SetupInfo.
    /// </summary>
    void ClickLeft()
    {
        scrollSnap.PreviousScreen();
    }

    void ClickRight()
    {
        scrollSnap.NextScreen();
    }

    public void Close()
    {

    }
}
