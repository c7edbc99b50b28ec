/*
 * Runs the scripted tutorial, in which dialogue phases alternate with phases where the player acts
 * in the game. Start blocks UIManager with isBusy and then calls TapNext. TapNext steps through
 * the current text group and calls NextPhase after its last key. NextPhase raises tutorialPhase,
 * resets textIndex and starts SetupPhaseTutorial. Even phases show the dialogue again and load
 * group tutorialPhase / 2, for example phase 6 loads group 3. Odd phases hide it and set up a
 * camera move, selector or reward, leaving the next buttons disabled, so leaving an odd phase
 * needs NextPhase or TapNext called from outside this class. Phase 19 restores the UI and records
 * completion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Tutorial : MonoBehaviour
{
    public TextMeshProUGUI fillText;
    public float writeSpeed = 5f;
    public Button nextButton;
    public Button nextButton2;
    public Animator textAnimator;
    public UIManager uiManager;
    /// <summary>
    /// Read by ActionsPanels (phases 3, 7 and 15); reset to 0 when the tutorial ends.
    /// </summary>
    public int tutorialPhase = 0;

    /// <summary>
    /// Index of the next key to show in the current group; it already points one past the key on
    /// screen.
    /// </summary>
    private int textIndex = 0;
    /// <summary>
    /// Row of tutorialTexts currently being shown.
    /// </summary>
    private int textGroup = 0;

    private const string animText = "Text_Intro";
    private const string animTextOut = "Text_Out";
    private const string introShibordon = "Shibordon_Intro";
    private const string outShibordon = "Shibordon_Hide";

    public GameObject selector1;
    public GameObject teleporter;
    public GameObject trophySelector;

    public Vector3 shibaTutOffset;

    public GameObject shibaTutSelector;
    public GameObject shibazordZelector;
    public GameObject gashaponTutSelector;

    private Animator myAnim;

    private bool tutorialLocked = false;
    private bool canTapDialogue = false;

    /// <summary>
    /// Indexes 0, 1 and 2 are used. TapNext picks 1 after a group's first line and 0 on its last,
    /// and each even phase starts with 2.
    /// </summary>
    [SerializeField] Sprite[] shibazordSrites;
    [SerializeField] Image shibazordImage;

    /// <summary>
    /// Its tutoActive flag is cleared when phase 19 finishes.
    /// </summary>
    [SerializeField] private GeneralData g_data = null;


    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the half-second wait delays only this
    /// setup.
    /// </summary>
    IEnumerator Start()
    {
        myAnim = GetComponent<Animator>();

        uiManager.isBusy = true;
        uiManager.ToggleTopUI(false);

        nextButton.interactable = true;

        // The first key is written immediately, and TapNext shows it again after the wait. With
        // textIndex 0 it leaves the sprite alone, shows Tutorial_1 and moves textIndex to 1.
        fillText.text = tutorialTexts[textGroup][textIndex];
        SetRealText();

        yield return new WaitForSeconds(.5f);

        textAnimator.gameObject.SetActive(true);

        nextButton.enabled = true;
        nextButton2.enabled = true;

        TapNext();
    }

    void SetRealText()
    {
        // Replaces the key now in fillText with its translation, so it must follow every key
        // assignment or the raw key stays on screen.
        fillText.text = LanguageWizard.GetGameText(fillText.text);
    }

    void Update()
    {
    }

    public void TapNext()
    {
        if (textIndex != 0)
            shibazordImage.sprite = shibazordSrites[1];

        textAnimator.Play(animText, 0, 0f);

        // Group 0 has three keys: taps show indexes 0, 1 and 2, and the third sets sprite 0 as
        // textIndex reaches 3. The fourth tap fails this test and moves to the next phase. A
        // one-key group loaded by an even phase already has textIndex 1, so its next tap ends the
        // phase.
        if (textIndex < tutorialTexts[textGroup].Length)
        {
            fillText.text = tutorialTexts[textGroup][textIndex];
            SetRealText();

            textIndex++;
            MusicManager.Instance.PlayAlfa();

            if (textIndex == tutorialTexts[textGroup].Length)
                shibazordImage.sprite = shibazordSrites[0];
        }
        else
        {
            // The buttons are disabled before NextPhase so further taps cannot advance again while
            // the phase coroutine is waiting.
            nextButton.enabled = false;
            nextButton2.enabled = false;
            NextPhase();
        }
    }

    IEnumerator SetupPhaseTutorial()
    {

        // Phase 1 hides the dialogue and moves the camera to the teleporter, then shows selector1
        // half a second later; phase 17 repeats this.
        if (tutorialPhase == 1)
        {

            myAnim.Play(outShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.2f);

            uiManager.MoveCamera(teleporter);

            yield return new WaitForSeconds(.5f);
            selector1.gameObject.SetActive(true);

            tutorialLocked = true;
        }
        else if (tutorialPhase == 2)
        {
            shibazordImage.sprite = shibazordSrites[2];

            // Each analytics flag set in this method is dispatched at once, when its phase starts.
            AnalyticsManager.Instance.tutorialInfo.firstShiba = 1;
            AnalyticsManager.Instance.DispatchAnalyticsTutorial();

            myAnim.Play(introShibordon, 0, 0f);

            yield return new WaitForSeconds(.3f);

            nextButton.enabled = true;
            nextButton2.enabled = true;
            textAnimator.gameObject.SetActive(true);

            textGroup = 1;

            // NextPhase reset textIndex to 0, so this shows the group's first key and leaves
            // textIndex at 1 for the next tap.
            fillText.text = tutorialTexts[textGroup][textIndex];
            SetRealText();

            textIndex++;
            MusicManager.Instance.PlayAlfa();
        }
        else if (tutorialPhase == 3)
        {
            myAnim.Play(outShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.2f);

            tutorialLocked = true;

            // The selector goes to the tutorial shiba's world position plus shibaTutOffset.
            GameObject shibaTut = uiManager.FindShibaTut();

            shibaTutSelector.transform.position = shibaTut.transform.position;
            shibaTutSelector.transform.position += shibaTutOffset;
            shibaTutSelector.SetActive(true);
        }
        else if (tutorialPhase == 4)
        {
            shibazordImage.sprite = shibazordSrites[2];

            // Phases 4, 6 and 8 wait 0.8 s and phase 14 waits 1.3 s before the intro animation.
            yield return new WaitForSeconds(.8f);
            myAnim.Play(introShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.3f);
            nextButton.enabled = true;
            nextButton2.enabled = true;
            textAnimator.gameObject.SetActive(true);

            textGroup = 2;
            fillText.text = tutorialTexts[textGroup][textIndex];
            SetRealText();

            textIndex++;
            MusicManager.Instance.PlayAlfa();
        }
        else if (tutorialPhase == 5)
        {
            myAnim.Play(outShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.2f);

            uiManager.CameraLastDog();

            // Phase 5 releases isBusy so the player can interact with the focused dog.
            UIManager.Instance.isBusy = false;
        }
        else if (tutorialPhase == 6)
        {
            shibazordImage.sprite = shibazordSrites[2];

            AnalyticsManager.Instance.tutorialInfo.mission1Pass = 1;
            AnalyticsManager.Instance.DispatchAnalyticsTutorial();

            yield return new WaitForSeconds(.8f);
            myAnim.Play(introShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.3f);
            nextButton.enabled = true;
            nextButton2.enabled = true;
            textAnimator.gameObject.SetActive(true);

            textGroup = 3;
            fillText.text = tutorialTexts[textGroup][textIndex];
            SetRealText();

            textIndex++;
            MusicManager.Instance.PlayAlfa();
        }
        else if (tutorialPhase == 7)
        {
            myAnim.Play(outShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.2f);

            uiManager.CameraLastDog();

            GameObject shibaTut = uiManager.FindShibaTut();

            shibaTutSelector.transform.position = shibaTut.transform.position;
            shibaTutSelector.transform.position += shibaTutOffset;
            shibaTutSelector.SetActive(true);
        }
        else if (tutorialPhase == 8)
        {
            shibazordImage.sprite = shibazordSrites[2];

            yield return new WaitForSeconds(.8f);
            myAnim.Play(introShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.3f);
            nextButton.enabled = true;
            nextButton2.enabled = true;
            textAnimator.gameObject.SetActive(true);

            textGroup = 4;
            fillText.text = tutorialTexts[textGroup][textIndex];
            SetRealText();

            textIndex++;
            MusicManager.Instance.PlayAlfa();
        }
        else if (tutorialPhase == 9)
        {
            myAnim.Play(outShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.2f);

            uiManager.CameraLastDog();

            // Phase 9 sends the player to the dig minigame after focusing the last dog.
            UIManager.Instance.GoDigMinigame();
        }
        else if (tutorialPhase == 10)
        {
            AnalyticsManager.Instance.tutorialInfo.mission2Pass = 1;
            AnalyticsManager.Instance.DispatchAnalyticsTutorial();

            shibazordImage.sprite = shibazordSrites[2];

            myAnim.Play(introShibordon, 0, 0f);

            yield return new WaitForSeconds(.3f);

            textAnimator.gameObject.SetActive(true);

            nextButton.enabled = true;
            nextButton2.enabled = true;

            textGroup = 5;
            fillText.text = tutorialTexts[textGroup][textIndex];
            SetRealText();

            textIndex++;
            MusicManager.Instance.PlayAlfa();
        }
        else if (tutorialPhase == 11)
        {
            myAnim.Play(outShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            // Phase 11 has no wait: it shows the menu button and the trophy selector, and phase 12
            // hides both again.
            uiManager.menuG.ToggleMenuButton(true);
            trophySelector.SetActive(true);
        }
        else if (tutorialPhase == 12)
        {
            shibazordImage.sprite = shibazordSrites[2];
            trophySelector.SetActive(false);
            uiManager.menuG.ToggleMenuButton(false);

            myAnim.Play(introShibordon, 0, 0f);

            yield return new WaitForSeconds(.3f);

            textAnimator.gameObject.SetActive(true);

            nextButton.enabled = true;
            nextButton2.enabled = true;

            textGroup = 6;
            fillText.text = tutorialTexts[textGroup][textIndex];
            SetRealText();

            textIndex++;
            MusicManager.Instance.PlayAlfa();
        }
        else if (tutorialPhase == 13)
        {
            myAnim.Play(outShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.2f);

            uiManager.CameraLastDog();

            GameObject shibaTut = uiManager.FindShibaTut();

            shibaTutSelector.transform.position = shibaTut.transform.position;
            shibaTutSelector.transform.position += shibaTutOffset;
            shibaTutSelector.SetActive(true);
        }
        else if (tutorialPhase == 14)
        {
            shibazordImage.sprite = shibazordSrites[2];

            yield return new WaitForSeconds(1.3f);
            myAnim.Play(introShibordon, 0, 0f);

            yield return new WaitForSeconds(.3f);

            textAnimator.gameObject.SetActive(true);

            nextButton.enabled = true;
            nextButton2.enabled = true;

            textGroup = 7;
            fillText.text = tutorialTexts[textGroup][textIndex];
            SetRealText();

            textIndex++;
            MusicManager.Instance.PlayAlfa();
        }
        else if (tutorialPhase == 15)
        {
            myAnim.Play(outShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.3f);

            // Phase 15 adds 300 coins and points at the shibazord; this is the only phase in which
            // ActionsPanels charges a booster during the tutorial.
            uiManager.AddCoins(300, true);
            shibazordZelector.SetActive(true);
        }
        else if (tutorialPhase == 16)
        {
            AnalyticsManager.Instance.tutorialInfo.mission3Pass = 1;
            AnalyticsManager.Instance.DispatchAnalyticsTutorial();

            shibazordImage.sprite = shibazordSrites[2];
            myAnim.Play(introShibordon, 0, 0f);

            yield return new WaitForSeconds(.3f);

            textAnimator.gameObject.SetActive(true);

            nextButton.enabled = true;
            nextButton2.enabled = true;

            textGroup = 8;
            fillText.text = tutorialTexts[textGroup][textIndex];
            SetRealText();

            textIndex++;
            MusicManager.Instance.PlayAlfa();
        }
        else if (tutorialPhase == 17)
        {
            myAnim.Play(outShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(.2f);

            uiManager.MoveCamera(teleporter);

            yield return new WaitForSeconds(.5f);
            selector1.gameObject.SetActive(true);

            tutorialLocked = true;
        }
        else if (tutorialPhase == 18)
        {
            AnalyticsManager.Instance.tutorialInfo.newShibaPass = 1;
            AnalyticsManager.Instance.DispatchAnalyticsTutorial();

            shibazordImage.sprite = shibazordSrites[2];
            myAnim.Play(introShibordon, 0, 0f);

            yield return new WaitForSeconds(.3f);

            textAnimator.gameObject.SetActive(true);

            nextButton.enabled = true;
            nextButton2.enabled = true;

            textGroup = 9;
            fillText.text = tutorialTexts[textGroup][textIndex];
            SetRealText();

            textIndex++;
            MusicManager.Instance.PlayAlfa();
        }
        else if (tutorialPhase == 19)
        {
            myAnim.Play(outShibordon, 0, 0f);
            textAnimator.Play(animTextOut, 0, 0f);

            yield return new WaitForSeconds(1f);

            // Phase 19 restores the top and bottom UI and the menu button, resets tutorialPhase
            // and isBusy, enables the recruit machine's touch and moves the camera to the
            // gashapon. It then deactivates the tutorial and shows the gashapon selector.
            uiManager.ToggleTopUI(true);
            uiManager.ToggleBottomUI(true);
            uiManager.menuG.ToggleMenuButton(true);

            tutorialPhase = 0;
            uiManager.isBusy = false;
            uiManager.recruitMachine.ToggleTouch(true);
            uiManager.MoveCameraGasha();
            gameObject.SetActive(false);
            gashaponTutSelector.SetActive(true);

            AnalyticsManager.Instance.tutorialInfo.completed = 1;
            AnalyticsManager.Instance.DispatchAnalyticsTutorial();

            // Completion is kept both in g_data and in the TutorialFinished PlayerPrefs key. The
            // TutorialActive event is raised only if it has subscribers.
            g_data.tutoActive = false;
            PlayerPrefs.SetInt("TutorialFinished", 1);
            Serializer_General.Instance.TutorialActive?.Invoke(g_data.tutoActive);
        }
    }

    /// <summary>
    /// Hides only selector1; the other selectors are switched by the phase code.
    /// </summary>
    public void TurnOffSelectors()
    {
        selector1.SetActive(false);
    }

    public void NextPhase()
    {
        tutorialPhase++;
        // textIndex is reset before the coroutine starts because even phases read it right away to
        // show the group's first key.
        textIndex = 0;
        StartCoroutine(SetupPhaseTutorial());
    }

    private void UnlockTutorial()
    {
        tutorialLocked = false;
    }

    /// <summary>
    /// Text keys for LanguageWizard, indexed by textGroup (groups 0–9). Adding a group needs a
    /// matching even phase in SetupPhaseTutorial.
    /// </summary>
    static readonly string[][] tutorialTexts =
    {
		// Fase 1 - Intro
		new string[] { "Tutorial_1", "Tutorial_2", "Tutorial_3"},
		// Fase 2 - Tela
		new string[] { "Tutorial_5" },
		// Fase 3 - Escolha da Missa
		new string[] { "Tutorial_6", "Tutorial_8", "Tutorial_9" },
		// Fase 4 - Escolha de Shiba Inu
		new string[] { "Tutorial_10", "Tutorial_11", "Tutorial_12" },
		// Fase - Hora do enchimento
		new string[] { "Tutorial_13", "Tutorial_14","Tutorial_15","Tutorial_16" },
		// Fase - Volta para o menu com Shiba Cheio
		new string[] { "Tutorial_17", "Tutorial_18"},
		// Fase - Repete enchimento de barra
		new string[] { "Tutorial_19"},
		// Fase - Shibazord fisrt Time
		new string[] { "Tutorial_20", "Tutorial_21"},
		// Fase - Shibazord Mission instructions
		new string[] { "Tutorial_22", "Tutorial_23", "Tutorial_24" },

		// Fase - Accounts
		new string[]{ "Tutorial_25", "Tutorial_26", "Tutorial_27", "Tutorial_28", "Tutorial_29"}
    };
}
