/*
 * Drives one action panel: a time label, a shiba model with class-based materials, a finish view
 * and a booster button whose coin or video variant depends on the active mission. UpdatePanel
 * stores the MainGameAction and refreshes the view. UpdateTime then rewrites only the label, and
 * Finished switches to the finish view until the next mission update. myGameAction is shared by
 * OnEnable, ClickPanel, ToggleBooster and FinishMission. ClickPanel and FinishMission read it
 * without a null check, so UpdatePanel must run before them. ToggleBooster sets shouldShow, which
 * later UpdatePanel calls respect when deciding whether to show the booster.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System;

public class ActionsPanels : MonoBehaviour
{
    //Referências Complementares
    public GameObject myShiba;
    public TextMeshProUGUI timeText;
    public GameObject panelFinish;
    public GameObject panelTime;
    public UIManager uiManager;
    public MaterialList shibaMaterials;
    /// <summary>
    /// Turned on by StartShibazord, which also hands it this panel.
    /// </summary>
    [SerializeField] Shibazord myShibaZord = null;

    public Image background1;

    public Image background2;

    public GameObject boosterObject;
    public GameObject coinsBooster;
    public TextMeshProUGUI coinsTextBooster;
    public GameObject videoBooster;

    public int boosterCost;

    public Sprite[] backSprites;

    //Referências animators.
    public Animator shibaAnimator;
    public Animator backgroundAnimator;
    public Animator myAnimator;
    public Transform container;
    public GameObject tutorialAnim;

    //Variáveis
    private MainGameAction myGameAction;

    /// <summary>
    /// Filled once in Awake; UpdatePanel assigns the same class and level material to every entry.
    /// </summary>
    private List<SkinnedMeshRenderer> meshRenderers;

    /// <summary>
    /// Cleared by ToggleBooster(false); while false, UpdatePanel does not bring the booster back.
    /// </summary>
    private bool shouldShow = true;

    private const string runAnim = "Run_Anim";
    private const string idleAnim = "Idle_Anim";

    void Awake()
    {
        meshRenderers = new List<SkinnedMeshRenderer>();

        // Each direct child of myShiba's child at index 1 contributes one entry, so that hierarchy
        // must exist before Awake.
        for (int i = 0; i < myShiba.transform.GetChild(1).childCount; i++)
            meshRenderers.Add(myShiba.transform.GetChild(1).GetChild(i).GetComponent<SkinnedMeshRenderer>());

        // The label is written only here, so it shows boosterCost as it stood at Awake.
        coinsTextBooster.text = boosterCost.ToString();
    }

    private void OnEnable()
    {
        // The local hour picks one of three sprites for both backgrounds. Hour 10 gives index 0,
        // hour 17 gives index 1, and hour 22 or 3 falls to index 2, so backSprites needs at least
        // three entries.
        int hour = DateTime.Now.Hour;

        if (hour >= 07 && hour < 16)
        { 
            background1.sprite = backSprites[0];
            background2.sprite = backSprites[0];
        }
        else if (hour >= 16 && hour < 19)
        {
            background1.sprite = backSprites[1];
            background2.sprite = backSprites[1];
        }
        else
        {
            background1.sprite = backSprites[2];
            background2.sprite = backSprites[2];
        }

        // Undoes what Finished turns on (tutorialAnim, myAnimator) and resets the container scale
        // each time the panel opens.
        tutorialAnim.SetActive(false);

        myAnimator.enabled = false;

        container.localScale = Vector3.one;

        // In tutorial phases 3 and 7 the booster stays hidden and the early return skips choosing
        // its variant.
        if (uiManager.myTutorial.tutorialPhase == 3 || uiManager.myTutorial.tutorialPhase == 7)
        {
            boosterObject.SetActive(false);
            return;
        }

        boosterObject.SetActive(true);

        // myGameAction stays null until the first UpdatePanel, so an earlier enable leaves the
        // variant objects as they were.
        if (myGameAction != null)
        {
            // Maps the action index to an index into missionsActive.
            int missionId = MissionsController.Instance.GetMissionActiveID(ref myGameAction.actionIndex);

            // The video variant needs both a Video booster type and an available ad; otherwise the
            // coin variant with its cost label shows. ClickPanel passes videoBooster.activeSelf to
            // ChargeBooster, so this choice decides how the booster is paid.
            if (MissionsController.Instance.missionsActive[missionId].booster == Booster.BoosterType.Video && Hyper.Ads.IsAdAvaible())
            {
                coinsBooster.gameObject.SetActive(false);
                coinsTextBooster.gameObject.SetActive(false);
                videoBooster.gameObject.SetActive(true);
            }
            else
            {
                coinsBooster.gameObject.SetActive(true);
                coinsTextBooster.gameObject.SetActive(true);
                videoBooster.gameObject.SetActive(false);
            }
        }

    }

    private void OnDisable()
    {
        boosterObject.SetActive(false);
    }

    //Atualiza o painel com cada informação passada pelo Controle da shiba.
    public void UpdatePanel(MainGameAction gameAction, string text, ShibaStats stats)
    {
        // Kept for later clicks, toggles and OnEnable.
        myGameAction = gameAction;

        // Mission and MissionFinished share the animated path; every other type only refreshes
        // text and materials.
        if (myGameAction.actionType == ActionType.Mission || myGameAction.actionType == ActionType.MissionFinished)
        {

            // Restores the background motion that Finished froze at speed 0.
            backgroundAnimator.speed = 1f;

            myAnimator.enabled = false;

            container.localScale = Vector3.one;

            AnimatorStateInfo currentState = shibaAnimator.GetCurrentAnimatorStateInfo(0);

            // The run clip restarts only if it is not already playing, so repeated updates don't
            // jump it back to frame 0. A MissionFinished update never starts it.
            if (!currentState.IsName(runAnim) && myGameAction.actionType == ActionType.Mission)
                shibaAnimator.Play(runAnim, 0, 0f);

            panelFinish.SetActive(false);
            panelTime.SetActive(true);

            // The font is set before the text, and ForceMeshUpdate rebuilds the mesh right away
            // for the new language.
            timeText.font = LanguageWizard.CurrentFont;

            timeText.SetText(text);
            timeText.ForceMeshUpdate(true);

            myShiba.gameObject.SetActive(true);

            foreach (SkinnedMeshRenderer smr in meshRenderers)
                smr.material = shibaMaterials.GetMaterial3Q(stats.myClass,ref stats.fakeLevel);

            // The booster shows only outside the tutorial and only while ToggleBooster has not
            // hidden it.
            if (!uiManager.myTutorial.gameObject.activeSelf && shouldShow)
            {
                boosterObject.SetActive(true);

                int missionId = MissionsController.Instance.GetMissionActiveID(ref myGameAction.actionIndex);

                if (MissionsController.Instance.missionsActive[missionId].booster == Booster.BoosterType.Video && Hyper.Ads.IsAdAvaible() )
                {
                    coinsBooster.gameObject.SetActive(false);
                    coinsTextBooster.gameObject.SetActive(false);
                    videoBooster.gameObject.SetActive(true);
                }
                else
                {
                    coinsBooster.gameObject.SetActive(true);
                    coinsTextBooster.gameObject.SetActive(true);
                    videoBooster.gameObject.SetActive(false);
                }
            }

        }
        else
        {
            // This branch leaves the background, panel and shiba animators untouched.
            panelFinish.SetActive(false);
            panelTime.SetActive(true);
            timeText.gameObject.SetActive(false);
            timeText.text = text;
            timeText.gameObject.SetActive(true);

            myShiba.gameObject.SetActive(true);

            foreach (SkinnedMeshRenderer smr in meshRenderers)
                smr.material = shibaMaterials.GetMaterial3Q(stats.myClass, ref stats.fakeLevel);
        }

    }

    /// <summary>
    /// Changes only the text, without the font or visibility work of UpdatePanel.
    /// </summary>
    public void UpdateTime(string text)
    {
        timeText.text = text;
    }

    /// <summary>
    /// Switches to the finish view. The background stays frozen until a Mission or MissionFinished
    /// UpdatePanel sets its speed back to 1.
    /// </summary>
    public void Finished()
    {
        myAnimator.enabled = true;

        backgroundAnimator.speed = 0f;

        AnimatorStateInfo currentState = shibaAnimator.GetCurrentAnimatorStateInfo(0);

        // Only a running shiba is switched to idle; any other state is left playing.
        if (currentState.IsName(runAnim))
            shibaAnimator.Play(idleAnim, 0, 0f);

        panelFinish.SetActive(true);
        panelTime.SetActive(false);

        boosterObject.SetActive(false);

        // While the tutorial is open, the tutorial hint appears; OnEnable hides it again.
        if (UIManager.Instance.myTutorial.gameObject.activeSelf)
            tutorialAnim.SetActive(true);
    }

    /// <summary>
    /// Routes a tap by action type. Training and TrainingWait go to TapActionTraining,
    /// MissionFinished goes to FinishMission, and anything else is a booster purchase on the
    /// running mission.
    /// </summary>
    public void ClickPanel()
    {
        if (myGameAction.actionType == ActionType.Training || myGameAction.actionType == ActionType.TrainingWait)
        {
            uiManager.TapActionTraining(ref myGameAction.actionIndex);
        }
        else if (myGameAction.actionType == ActionType.MissionFinished)
        {
            uiManager.FinishMission(ref myGameAction.actionIndex);
        }
        else
        {
            // The booster click is counted before the tutorial check, so it is recorded even when
            // no charge follows.
            AnalyticsManager.Instance.adsInfo.clicks_booster++;
            AnalyticsManager.Instance.DispatchAnalyticsAds();

            // Outside the tutorial the booster is always charged. During it, only phase 15
            // charges, the phase in which Tutorial adds 300 coins. The panel passes itself so
            // UIManager can act on it.
            if (!uiManager.myTutorial.gameObject.activeSelf)
                uiManager.ChargeBooster(boosterCost, ref myGameAction.actionIndex, videoBooster.activeSelf, this);
            else if (uiManager.myTutorial.tutorialPhase == 15)
                uiManager.ChargeBooster(boosterCost, ref myGameAction.actionIndex, videoBooster.activeSelf, this);

            print("wtf Mission");
        }
    }

    /// <summary>
    /// Does nothing without an action, for a finished mission, or while the tutorial is open.
    /// Otherwise it remembers the choice in shouldShow for later UpdatePanel calls.
    /// </summary>
    public void ToggleBooster(bool isShowing)
    {
        if (myGameAction != null && myGameAction.actionType != ActionType.MissionFinished)
        {
            if (!uiManager.myTutorial.gameObject.activeSelf)
            {
                boosterObject.SetActive(isShowing);
                shouldShow = isShowing;
            }
        }
    }

    public void ToggleVideoBooster()
    {
    }

    public void StartShibazord()
    {
        myShibaZord.gameObject.SetActive(true);
        myShibaZord.SetActionPanel(this);
    }

    /// <summary>
    /// Finishes the stored action whatever its type, unlike ClickPanel, which does this only for
    /// MissionFinished.
    /// </summary>
    public void FinishMission()
    {
        uiManager.FinishMission(ref myGameAction.actionIndex);
    }
}
