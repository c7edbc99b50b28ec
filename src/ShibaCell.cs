/*
 * One cell in the shiba index grid. SetInfo fills the cell from a ShibaStats and enables its
 * button. SetEmptyCell turns it into a locked placeholder. A click passes the stored stats to the
 * owning Shibindex. CheckAvailable and MeetRequirement can only disable the button, never
 * re-enable it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShibaCell : MonoBehaviour
{
    public TextMeshProUGUI dogName;
    public TextMeshProUGUI dogLevel;
    public Image background;
    public Sprite[] statusIcons;
    public Image status;
    public Shibindex myIndex;
    public ShibaHeads headManager;
    public Image shibaHead;
    public Image powerBar;
    public Sprite emptyHead;
    public Sprite emptyBG;
    ShibaStats shibaStat;
    public Button myButton;
    public GameObject fullBar;
    [SerializeField] private ActionCostData actionData;
    const string prize_level = "Prize_Level";

    void Start()
    {
        myButton.onClick.AddListener(ClickCell);
    }

    public void SetInfo(ShibaStats shibaS)
    {
        myButton.interactable = true;
        shibaStat = shibaS;
        dogName.text = LanguageWizard.GetDogText(shibaS.myName);
        dogLevel.text = LanguageWizard.GetGameText(prize_level) + " " + shibaS.level;
        shibaHead.sprite = headManager.GetHead(shibaS.myClass, ref shibaS.fakeLevel);
        switch (shibaS.myStatus)
        {
            case ShibaStatus.Status.Bored:
                status.gameObject.SetActive(false);
                break;
            case ShibaStatus.Status.OnMission:
                status.gameObject.SetActive(true);
                status.sprite = statusIcons[0];
                break;
            case ShibaStatus.Status.Training:
            case ShibaStatus.Status.Training_Wait:
                status.gameObject.SetActive(true);
                status.sprite = statusIcons[1];
                break;
        }
        // Power as a fraction of the level's maximum, forced to float by the 1f: power 30 with a
        // maximum of 120 gives 0.25.
        float fillAmount = shibaS.power*1f/actionData.GetMaxPowerToLevel(ref shibaS.level);
        powerBar.fillAmount = fillAmount;
        // From level 3 the full-bar overlay is shown, whatever the fill amount.
        if(shibaS.level >= 3){
            fullBar.SetActive(true);
        }else
        {
            fullBar.SetActive(false);
        }
    }

    public void SetEmptyCell(){
        status.gameObject.SetActive(false);
        fullBar.SetActive(false);
        powerBar.fillAmount = 0;
        shibaHead.sprite = emptyHead;
        background.sprite = emptyBG;
        myButton.interactable = false;
        dogName.text = "???";
        dogLevel.text = "Lv: ???";
    }

    void ClickCell()
    {
        myIndex.ClickCell(shibaStat);
    }

    /// <summary>
    /// Needs SetInfo first, since it reads the stored stats. The button stays enabled only for
    /// bored shibas that are not of the DOGUINHO class.
    /// </summary>
    public void CheckAvailable()
    {
        if (shibaStat.myStatus != ShibaStatus.Status.Bored || shibaStat.myClass==ShibaClasses.Classes.DOGUINHO)
        {
            myButton.interactable = false;
        }
    }

    /// <summary>
    /// Disables the cell when the shiba's level is below the given minimum: level 2 against a
    /// requirement of 3 is disabled.
    /// </summary>
    public void MeetRequirement(int level)
    {
        if (shibaStat.level < level)
        {
            myButton.interactable = false;
        }
    }
}
