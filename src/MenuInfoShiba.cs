/*
 * Shows a popup for a tapped room dog with its name, power bar and training cost, and spends coins
 * to send the dog on a mission. FillInfo caches the dog object and the cost that TapMission later
 * uses, so it must run before the button is tapped. At three or more used actions the cost display
 * and the mission button are turned off. Without enough coins TapMission hides the popup and opens
 * the store.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MenuInfoShiba : MonoBehaviour
{

    public TextMeshProUGUI dogName;
    public TextMeshProUGUI dogLevel;
    public UIManager uiManager;
    public Image powerBar;
    public TextMeshProUGUI costText;

    public Animator anim;
    public Button missionButton;
    public Image alertImage;
    public Image circle1;
    public Image circle2;
    public GameObject coinBox;
    PopUp myPop;

    GameObject myDog;
    int trainingCost;

    [SerializeField] GameObject barraFull;

    public GameObject tutorial;

    [SerializeField] ActionCostData actionData;

    void Awake()
    {
        myPop = GetComponent<PopUp>();
    }

    public void FillInfo(ref string name, ref int level, ref int power, GameObject dog, int actionsCount)
    {
        dogName.text = LanguageWizard.GetDogText(name);
        // Multiplying by 1f forces float division. For example, power 30 against a max of 60 fills
        // the bar halfway.
        var powerFraction = power * 1f / actionData.GetMaxPowerToLevel(ref level);
        powerBar.fillAmount = powerFraction;
        myDog = dog;

        // At level 3 or above the full-bar overlay is shown.
        if (level >= 3)
        {
            barraFull.SetActive(true);
        }
        else
        {
            barraFull.SetActive(false);
        }

        

        int actionNumber = uiManager.GetActionNumber();

        if (actionNumber >= 3)
        {
            ActionLimit();
        }
        else
        {
            coinBox.SetActive(true);
            // The coin cost comes from the number of actions already used.
            trainingCost = actionData.GetActionCoinCost(ref actionNumber);
            costText.text = trainingCost + "";
            anim.enabled = true;
            missionButton.interactable = true;
            circle1.enabled = true;
            circle2.enabled = true;
            alertImage.enabled = true;
        }

        tutorial.SetActive(uiManager.myTutorial.gameObject.activeSelf);
    }

    public void ActionLimit()
    {
        coinBox.SetActive(false);
        anim.enabled = false;
        costText.text = "-";
        missionButton.interactable = false;
        circle1.enabled = false;
        circle2.enabled = false;
        alertImage.enabled = false;
    }

    bool canTap = true;
    public void TapMission()
    {
        if (canTap)
        {
            // Coins are removed before the dog is sent, and the currency UI is then refreshed.
            if (uiManager.currency.hasCoinsToSpend(trainingCost))
            {
                uiManager.currency.RemoveCoins(trainingCost);
                uiManager.NewMissionSend(myDog.GetComponent<ShibaController>().stats, myDog.GetComponent<ShibaInteractive>());
                uiManager.UpdateCurrencyUI(false);
            }
            else
            {
                myPop.HidePop();
                uiManager.ToggleStore(true);
            }
        }
        
    }

    public void TapTrain()
    {
        uiManager.GoDigMinigame(myDog.GetComponent<ShibaController>().stats);
    }

    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            myPop.HidePop();
        }
    }
}
