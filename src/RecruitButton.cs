/*
 * Drives the recruit machine: it shows the cost against premium coins, colors the lights and
 * starts animations by affordability, and forwards taps to UIManager. There are separate paths for
 * a normal recruit and for tutorial steps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;

public class RecruitButton : MonoBehaviour
{
    public UIManager uiManager;
    public GameObject outOfService;
    public GameObject titleText;
    public GameObject shiba;


    public SpriteRenderer[] dots;
    public TextMeshPro costText;
    public Animator lightAnimator;

    public Color greenColor;
    public Color redColor;

    public Animator shakeAnimator;
    public ActionCostData actionCost;
    /// <summary>
    /// Set in GetRecruitCost from the number of shibas owned.
    /// </summary>
    private int recruitCost;

    private const string animRegular = "Teleporter";
    private const string animRed = "Teleporter_Red";

    [SerializeField] GeneralData g_data;

    private bool canTouch = true;

    void OnEnable()
    {
        // The cost and lights are recomputed every time the machine is enabled.
        GetRecruitCost();

    }

    public void UpdateMachine(bool canRecurit)
    {
        if (canRecurit)
        {
            titleText.gameObject.SetActive(true);
            shiba.gameObject.SetActive(true);

            outOfService.gameObject.SetActive(false);

            foreach (SpriteRenderer _dot in dots)
            {
                _dot.color = greenColor;
            }
        }
        else
        {
            // The title text is left in its current state when recruiting is turned off.
            shiba.gameObject.SetActive(false);

            outOfService.gameObject.SetActive(true);

            foreach (SpriteRenderer _dot in dots)
            {
                _dot.color = redColor;
            }
        }
    }

    public void OnMouseUpAsButton()
    {
        // A normal recruit requires the UI to be idle, no UI element under the pointer, the
        // machine in service and touch allowed.
        if (uiManager.isBusy == false && !IsPointerOverUIObject() && !outOfService.activeSelf && canTouch)
        {
            uiManager.TapNewRecruit();
        }

        // The three checks are independent, so more than one of them may run on the same tap.
        if (uiManager.CanTapMachineTut())
        {
            TutorialRecruit();
        }


        // The last tutorial recruit step calls TapNewRecruit regardless of the conditions on the
        // first check.
        if (uiManager.LastRecruitTutorial())
        {
            uiManager.TapNewRecruit();
        }
    }
    public void UpdateMachineCost(int have, int need)
    {
        // Formats the cost as "have / need", for example "3 / 10".
        costText.text = have + " / " + need;
    }

    bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    public void GetRecruitCost()
    {
        int count = uiManager.shibaM.shibas.Count;
        recruitCost = actionCost.GetShibaCost(count);

        // A cost of 0 shows the localized text for freeString in place of a coin count.
        if (recruitCost == 0)
            costText.text = LanguageWizard.GetGameText(freeString);
        else
            costText.text = uiManager.currency.ReturnPremiumCoins() + " / " + recruitCost;

        // Affordability uses <=, so a free recruit always shows green.
        if (recruitCost <= uiManager.currency.ReturnPremiumCoins())
        {
            //Color Lights
            foreach (SpriteRenderer _dot in dots)
            {
                _dot.color = greenColor;
            }

            //Play Animations
            lightAnimator.Play(animRegular, 0, 0);
            shakeAnimator.enabled = true;

        }
        else
        {
            //Color Lights
            foreach (SpriteRenderer _dot in dots)
            {
                _dot.color = redColor;
            }

            //Play Animations
            lightAnimator.Play(animRed, 0, 0);
            shakeAnimator.enabled = false;
        }
    }

    /// <summary>
    /// Initialized when the object is constructed, so it is already set when OnEnable calls
    /// GetRecruitCost.
    /// </summary>
    private string freeString = "Tutorial_Special";

    public void SetReadyNewDog()
    {
        outOfService.SetActive(false);
        shiba.SetActive(false);
    }

    public void TutorialRecruit()
    {
        // Recruits directly only while no shiba is owned.
        if (uiManager.shibaM.shibas.Count == 0)
        {
            uiManager.myTutorial.selector1.gameObject.SetActive(false);
            uiManager.RecruitShiba();
        }
    }

    public void ToggleTouch(bool _canTouch)
    {
        // Only the normal tap path checks this; the tutorial paths ignore it.
        canTouch = _canTouch;
    }

}
