/*
 * Runs the main game screen as a single shared instance reachable through Instance. Start waits
 * for TimeEventsManager, then fills the dog index, currency labels, collectibles, treasure index
 * and mission panels. It then handles whatever the previous scene left in shibaSelection: a
 * mission to finish, or a dog to select. Recruiting runs RecruitShiba, then ShowCutscene; the
 * cutscene gets this manager, and FinishAnim starts NewDogAnimOut to bring the new dog into the
 * room. Missions flow through UpdateActions, which rebuilds the action list and restarts the
 * per-second UpdateTimeUI loop; FinishMission leads to RewardAnim and then FinishRewardAnim. Most
 * popups set isBusy on open and clear it on close.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class UIManager : MonoBehaviour
{
    public ChestsDatas chests;
    public PopUpShiba shibaMenu;
    public PopUpRecruit recruitMenu;
    public PopUpMenu menuGeneral;
    public ShibasManager shibaM;
    public Room currentRoom;
    public Camera myCamera;
    public Camera uiCamera;
    /// <summary>
    /// Assigned in Awake, which Unity runs before any Start, so other components can reach this
    /// manager from their own Start.
    /// </summary>
    public static UIManager Instance { get; set; }
    /// <summary>
    /// Orthographic camera sizes. A larger size shows more of the room, so zoomOut (20.2) is the
    /// wide view and zoomIn (10.1) the close one.
    /// </summary>
    public float zoomOut = 20.2f;
    public float zoomIn = 10.1f;
    /// <summary>
    /// Added to a dog's y position when the camera centres on it, so the view sits above the dog
    /// instead of on its pivot.
    /// </summary>
    public float offsetCameraDog = 10f;
    /// <summary>
    /// Set true whenever a popup, cutscene or animation takes over, and false when it ends. This
    /// class only writes it and never reads it.
    /// </summary>
    public bool isBusy;
    public Loading loading;
    public RoomManager roomM;
    public ShibaHeads headManager;
    public MenuInfoShiba menuShibaInfo;
    public GeneralMenu menuG;
    public ShibaCutscenes cutsceneM;
    /// <summary>
    /// These scene names are both compared against the active scene and passed to
    /// loading.StartLoading, so they must match the scene names exactly.
    /// </summary>
    public const string sceneBarracks = "Barracks";
    public const string sceneTraining = "TrainingRoom";
    public const string sceneDig = "DigMinigame";
    public const string sceneControl = "ControlRoom";
    public Shibindex shibindex;
    /// <summary>
    /// Carries the selected dog and any pending mission finish across scene loads. The Go methods
    /// write it before loading, and Start reads it in the new scene.
    /// </summary>
    public ShibaSelectedUI shibaSelection;

    public MorphingTime morphingTime;
    public Currency currency;
    public TextMeshProUGUI coinsText;
    public TextMeshProUGUI diamondsText;

    public List<ActionsPanels> actionsPanels;
    public TreasureIndex treasureIndex;
    public CollectiblesList collectiblesM;
    public RewardAnim rewardAnim;
    public Transform collectibleParent;
    public Animator nubesAnim;
    public Animator mapaCanvas;
    public GameObject recruitParticles;

    public SendMissionAnim missionAnim;
    public TreasureAnim treasureAnim;
    public RecruitButton recruitMachine;
    public PopUpBoost popBoostCoins;
    public PopUp storePop;
    public PopUpAd popAd;
    public TreasureScroller treasureCanvas;

    /// <summary>
    /// When true, UpdateCurrencyUI skips refreshing the recruit machine's cost.
    /// </summary>
    public bool isMinigame;
    public Tutorial myTutorial;
    public GeneralData generalData;
    public PopUp gashaponPop;
    public Gashapon gashapon;
    public OpenedGashapon openedGasha;
    public GameObject poofParticle;
    public SettingsUI popSettings;
    public SettingsData setttings;
    public GameObject tutorialMinigamePrefab;
    public GameObject gashaponMachine;

    /// <summary>
    /// Animator trigger that plays the map canvas's closing animation; OpenMapCanvas fires it
    /// instead of deactivating the canvas.
    /// </summary>
    private const string outTrigger = "Out";
    [SerializeField]
    private PopUp selectTeamPop;
    private PopUp shibindexPopup;
    /// <summary>
    /// Scene objects for the collectibles under collectibleParent, gathered by UpdateCollectibles
    /// and searched by MoveCameraCollectible.
    /// </summary>
    private List<CollectibleInGame> collects;
    /// <summary>
    /// True while the 0.2 s zoom-in tween runs. DoZoomOut checks it so a zoom out cannot interrupt
    /// a zoom in.
    /// </summary>
    private bool zoomingIn;
    /// <summary>
    /// Cutscene instance created in ShowCutscene and destroyed in NewDogAnimOut.
    /// </summary>
    private GameObject myCutscene;
    /// <summary>
    /// Tutorial minigame instance from SetupTutMinigame. RewardAnim checks it for null before
    /// calling FinishTutMinigame.
    /// </summary>
    private GameObject minigame;
    [SerializeField]
    private List<MainGameAction> myActiveActions;
    /// <summary>
    /// Handles to running coroutines, kept so a new run can stop the previous one before it starts.
    /// </summary>
    private IEnumerator updateTimeCoroutine;
    private IEnumerator CoinsCoroutine;
    private IEnumerator DiamondsCoroutine;
    private bool doingTutorial;
    /// <summary>
    /// Localisation keys for the seconds and minutes suffixes in mission countdowns.
    /// </summary>
    private const string secondsKey = "Gasha_Sec";
    private const string minutesKey = "Gasha_Mins";

    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    IEnumerator Start()
    {
        // Waits one frame at a time, because the event subscription below and the timer lookups in
        // UpdateActions both need TimeEventsManager.
        while (TimeEventsManager.Instance == null)
        {
            yield return null;
        }

        MusicManager.Instance.SetVolume(setttings.audio);

        // Must exist before UpdateActions runs below, since that method clears and fills it.
        myActiveActions = new List<MainGameAction>();
        shibindexPopup = shibindex.GetComponent<PopUp>();

        // Each ended mission rebuilds the action panels through FinishM. OnDisable removes this
        // handler.
        TimeEventsManager.Instance.Callback_OngoingMissionEnded += FinishM;

        UpdateShibindex();

        // recruitMachine may be unset. The machine is enabled only while some dog class is still
        // untaken.
        if (recruitMachine != null)
        {
            if (shibaM.GetUntakenClasses().Count > 0)
            {
                recruitMachine.UpdateMachine(true);
            }
            else
            {
                recruitMachine.UpdateMachine(false);
            }
        }

        // firstOne true writes both labels directly. Later calls parse those labels with
        // int.Parse, so they must already hold plain integers.
        UpdateCurrencyUI(true);
        // Must be created before UpdateCollectibles, which appends to it.
        collects = new List<CollectibleInGame>();
        UpdateCollectibles();
        UpdateTreasureIndex();
        treasureCanvas.SetupTreasureCase();
        UpdateActions();

        // Tutorial start, pending mission finish and dog selection all wait one second after
        // setup.
        yield return new WaitForSeconds(1f);

        if (generalData.tutoActive)
        {
            isBusy = false;
            doingTutorial = true;
            myTutorial.gameObject.SetActive(true);
        }

        // Set by FinishMission when it was called outside Barracks. The stored id is replayed here
        // after the scene has loaded.
        if (shibaSelection.finishMission)
        {
            FinishMission(ref shibaSelection.idMission);
        }
        else
        {
            // An index of -1 means no dog. The selection is cleared after use so it is applied
            // only once.
            if (currentRoom != null && shibaSelection.shibaSelected != null && shibaSelection.shibaSelected.index != -1)
            {
                currentRoom.TryDogSelect(shibaSelection.shibaSelected);
                shibaSelection.shibaSelected = null;
            }
        }

        gashapon.CheckTimer();

        // Opens the gashapon popup automatically only once while didOpen stays false, and never
        // during the tutorial.
        if (gashapon.gashaponStatus && !generalData.tutoActive && !openedGasha.didOpen)
        {
            openedGasha.didOpen = true;
            ToggleGashapon(true);
        }
    }

    /// <summary>
    /// Only acts in Barracks. It hides every child of collectibleParent, then shows each one whose
    /// myCollectible is, by reference, in the visible list. Each call appends the children to
    /// collects without clearing it first.
    /// </summary>
    public void UpdateCollectibles()
    {
        if (SceneManager.GetActiveScene().name == sceneBarracks)
        {
            foreach (Transform child in collectibleParent)
            {
                child.gameObject.SetActive(false);
                collects.Add(child.GetComponent<CollectibleInGame>());
            }

            List<Collectible> collectiblesActive = collectiblesM.GetVisibleCollectibles();

            for (int i = 0; i < collectiblesActive.Count; i++)
            {
                foreach (CollectibleInGame coll in collects)
                {
                    if (coll.myCollectible == collectiblesActive[i])
                    {
                        coll.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
    public List<Collectible> ReturnVisibleCollectibles()
    {
        return collectiblesM.GetVisibleCollectibles();
    }

    /// <summary>
    /// The mission id is not used; any ended mission rebuilds every action panel.
    /// </summary>
    public void FinishM(int id)
    {
        UpdateActions();

    }

    /// <summary>
    /// Removes the handler added in Start, so TimeEventsManager no longer calls into this object
    /// once it is disabled.
    /// </summary>
    void OnDisable()
    {
        TimeEventsManager.Instance.Callback_OngoingMissionEnded -= FinishM;
    }

    /// <summary>
    /// The index is not read. Refreshes the dogs in the current room, if there is one, and the
    /// action panels.
    /// </summary>
    public void FinishTraining(int index)
    {

        if (currentRoom != null)
        {
            currentRoom.UpdateLocalShibas();
        }

        UpdateActions();
    }

    public void UpdateRoomShibas()
    {
        if (currentRoom != null)
        {
            currentRoom.ShuffleAllShibas();
            currentRoom.UpdateLocalShibas();
        }

    }

    /// <summary>
    /// Works as a toggle keyed on whether the map canvas is active. Closing fires the Out trigger
    /// instead of deactivating the canvas. Opening disables and re-enables the clouds animator,
    /// which restarts its animation.
    /// </summary>
    public void OpenMapCanvas()
    {
        if (mapaCanvas.gameObject.activeSelf)
        {
            isBusy = false;
            menuG.ChangeMapButton(false);
            mapaCanvas.SetTrigger(outTrigger);
            ToggleBottomUI(true);
        }
        else
        {
            isBusy = true;
            menuG.ChangeMapButton(true);
            mapaCanvas.gameObject.SetActive(true);
            nubesAnim.enabled = false;
            nubesAnim.enabled = true;
            ToggleBottomUI(false);
        }
    }
    /// <summary>
    /// CreateShiba must run before ShowCutscene, because the cutscene is picked from the class of
    /// the last dog in shibaM.shibas.
    /// </summary>
    public void RecruitShiba()
    {
        shibaM.CreateShiba();
        StartCoroutine(ShowCutscene());
        UpdateShibindex();

        if (myTutorial.gameObject.activeSelf)
        {
            print("Turn of selector");
            myTutorial.TurnOffSelectors();
        }
    }

    /// <summary>
    /// Hides the menus and fades out. After 0.4 s, while the screen is covered, it turns off both
    /// cameras and spawns the cutscene for the new dog's class. The cutscene gets this manager as
    /// its uiManager.
    /// </summary>
    IEnumerator ShowCutscene()
    {
        menuG.ToggleBottomUI(false);
        menuG.ToggleButtons(false);
        isBusy = true;

        loading.DoFade();
        yield return new WaitForSeconds(0.4f);

        uiCamera.gameObject.SetActive(false);
        myCamera.gameObject.SetActive(false);

        // The last element is the dog CreateShiba just appended.
        var prefabCutscene = cutsceneM.GetCutscene(shibaM.shibas[shibaM.shibas.Count - 1].myClass);

        myCutscene = Instantiate(prefabCutscene, prefabCutscene.transform.position, prefabCutscene.transform.rotation);
        myCutscene.GetComponent<Cutscene>().uiManager = this;

        loading.ExitFade();
        recruitMachine.SetReadyNewDog();

    }

    public void FinishAnim()
    {
        StartCoroutine(NewDogAnimOut());
    }

    /// <summary>
    /// Reverses ShowCutscene and introduces the dog. It fades, destroys the cutscene, restores the
    /// cameras, plays the teleport sound and particles, adds and selects the dog, then after 2 s
    /// fades again to reshuffle the room and refresh the machine. The fixed waits add up to about
    /// 3.9 s before the tutorial or normal ending.
    /// </summary>
    IEnumerator NewDogAnimOut()
    {
        loading.DoFade();
        yield return new WaitForSeconds(0.4f);
        Destroy(myCutscene);
        uiCamera.gameObject.SetActive(true);
        myCamera.gameObject.SetActive(true);
        loading.ExitFade();
        yield return new WaitForSeconds(0.4f);
        //FX new dog appears
        MusicManager.Instance.PlayTeleportC();
        // Turning the particle object off and on again restarts its effect even if it is still
        // active from an earlier recruit.
        recruitParticles.SetActive(false);
        recruitParticles.SetActive(true);
        yield return new WaitForSeconds(0.1f);

        //Add new Shiba to room
        currentRoom.RecruitShiba();
        currentRoom.SelectNewShibaRecruit(false);
        yield return new WaitForSeconds(2f);

        loading.DoFade();
        yield return new WaitForSeconds(0.4f);

        currentRoom.ShuffleAllShibas();

        // Same rule as in Start: the recruit machine stays available only while some class is
        // still untaken.
        if (shibaM.GetUntakenClasses().Count > 0)
        {
            recruitMachine.UpdateMachine(true);
        }
        else
        {
            recruitMachine.UpdateMachine(false);
        }

        yield return new WaitForSeconds(0.2f);

        loading.ExitFade();
        yield return new WaitForSeconds(0.4f);

        MusicManager.Instance.PlayMainMusic();

        // During the tutorial, isBusy and the hidden menus are left as they are, and the tutorial
        // takes over after 1.5 s.
        if (myTutorial.gameObject.activeSelf)
        {
            recruitMachine.ToggleTouch(false);
            currentRoom.SelectNewShibaRecruit(false, true);
            yield return new WaitForSeconds(1.5f);
            myTutorial.NextPhase();
        }
        else
        {
            isBusy = false;
            menuG.ToggleBottomUI(true);
            menuG.ToggleButtons(true);
            currentRoom.SelectNewShibaRecruit(true);
        }
    }
    public void TapNewRecruit()
    {
        recruitMenu.gameObject.SetActive(true);
        isBusy = true;
    }

    /// <summary>
    /// Zooms in over 0.2 s and moves the camera to the dog over 0.5 s. It fills the info menu with
    /// the current active action count. The menu opens, with a bark, only when the dog is Bored;
    /// otherwise only the camera and the info change.
    /// </summary>
    public void TapMenuShiba(GameObject selectedShiba, bool openMenu = true)
    {
        zoomingIn = true;
        myCamera.DOOrthoSize(zoomIn, .2f).OnComplete(delegate ()
        {
            zoomingIn = false;
        });
        // The UI camera is set at once while the main camera tweens, so the two sizes differ until
        // the tween ends.
        uiCamera.orthographicSize = zoomIn;

        myCamera.transform.DOMove(new Vector3(selectedShiba.transform.position.x, selectedShiba.transform.position.y + offsetCameraDog, myCamera.transform.position.z), 0.5f);

        ShibaStats stats = selectedShiba.GetComponent<ShibaController>().stats;

        menuShibaInfo.FillInfo(ref stats.myName, ref stats.level, ref stats.power, selectedShiba, myActiveActions.Count);

        if (stats.myStatus == ShibaStatus.Status.Bored)
        {
            MusicManager.Instance.PlayBark(stats.myClass);
            shibaMenu.gameObject.SetActive(openMenu);
            isBusy = true;
        }
    }

    /// <summary>
    /// The optional dog is stored in shibaSelection before loading, so Start in the new scene can
    /// select it.
    /// </summary>
    public void GoTrainingRoom(ShibaStats selectedDog = null)
    {
        if (selectedDog != null)
        {
            shibaSelection.shibaSelected = selectedDog;
        }
        loading.StartLoading(sceneTraining);
        isBusy = true;
    }

    public void GoControlRoom(ShibaStats selectedDog = null)
    {
        if (selectedDog != null)
        {
            shibaSelection.shibaSelected = selectedDog;
        }
        loading.StartLoading(sceneControl);
        isBusy = true;
    }

    public void GoBarracks(ShibaStats selectedDog = null)
    {
        if (selectedDog != null)
        {
            shibaSelection.shibaSelected = selectedDog;
        }
        loading.StartLoading(sceneBarracks);
        isBusy = true;
    }

    public void SelectTraining()
    {
    }
    /// <summary>
    /// Unlike the other Go methods, this one always writes the selection, so passing null clears
    /// any earlier choice. It also leaves isBusy unchanged.
    /// </summary>
    public void GoDigMinigame(ShibaStats selectedDog = null)
    {
        shibaSelection.shibaSelected = selectedDog;
        loading.StartLoading(sceneDig);
    }

    /// <summary>
    /// The Go methods take a ShibaStats parameter named selectedDog, which hides this GameObject
    /// field inside those methods.
    /// </summary>
    GameObject selectedDog;
    public void SelectDog(GameObject dog)
    {
        selectedDog = dog;

    }

    /// <summary>
    /// Returns null until SelectDog has been given a dog.
    /// </summary>
    public ShibaStats GetSelectedStats()
    {
        if (selectedDog != null)
        {
            return selectedDog.GetComponent<ShibaController>().stats;
        }
        return null;
    }



    public void ShowShibas()
    {
        print("ShowShibas");
        currentRoom.ShowShibas();
        TVAnimation.E_UpdateTV.Invoke();
        AlfaController.E_UpdateAlfa.Invoke();
    }

    public void HideShibas()
    {
        currentRoom.HideShibas();
    }

    /// <summary>
    /// Closes the first open layer in this order: treasure canvas, gashapon, store. If none is
    /// open, outside Barracks it loads Barracks. In Barracks it opens the general menu, closing the
    /// map first, unless the tutorial is active.
    /// </summary>
    public void ToggleMainMenu()
    {

        if (treasureCanvas.gameObject.activeSelf)
        {
            ToggleTreasureCanvas(false);
        }
        else
        {
            if (gashaponPop.gameObject.activeSelf)
            {
                ToggleGashapon(false);
            }
            else
            {
                if (storePop.gameObject.activeSelf)
                {
                    ToggleStore(false);
                }
                else
                {
                    if (SceneManager.GetActiveScene().name != sceneBarracks)
                    {

                        GoBarracks();
                    }
                    else
                    {
                        if (!myTutorial.gameObject.activeSelf)
                        {

                            menuGeneral.gameObject.SetActive(true);
                            if (mapaCanvas.gameObject.activeSelf)
                            {
                                OpenMapCanvas();
                            }
                            if (storePop.gameObject.activeSelf)
                            {
                                storePop.HidePop();
                            }
                            isBusy = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens the general menu directly, without closing the other layers, unless the tutorial is
    /// active.
    /// </summary>
    public void ForceOpenMenu()
    {
        if (!myTutorial.gameObject.activeSelf)
        {
            menuGeneral.gameObject.SetActive(true);
            isBusy = true;
        }
    }

    /// <summary>
    /// Hides the general menu, refreshes the index data, then shows the dog index popup.
    /// </summary>
    public void ToggleShibindex()
    {
        menuGeneral.HidePop();

        UpdateShibindex();
        shibindexPopup.gameObject.SetActive(true);
        isBusy = true;
    }

    /// <summary>
    /// Refreshes the index, shows the popup for 0.1 s, then hides it again.
    /// </summary>
    IEnumerator InitShibindex()
    {
        UpdateShibindex();

        shibindexPopup.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.1f);

        shibindexPopup.gameObject.SetActive(false);
    }

    public void OpenTreasureIndex()
    {
        menuGeneral.HidePop();
        UpdateTreasureIndex();
        treasureIndex.gameObject.SetActive(true);
        isBusy = true;
    }

    IEnumerator InitTreasureIndex()
    {
        UpdateTreasureIndex();

        treasureIndex.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        treasureIndex.gameObject.SetActive(false);
    }

    //SHIBAINDEX
    void UpdateShibindex()
    {
        shibindex.UpdateIndex(shibaM.shibas, shibaM.GetUntakenClasses());
    }
    /// <summary>
    /// Found collectibles are listed except trophies (kept in the trophy case) and the Tennis type.
    /// Hidden non-trophies are all passed on, whatever their TennisType.
    /// </summary>
    public void UpdateTreasureIndex()
    {
        List<Collectible> cols = new List<Collectible>();
        foreach (Collectible col in collectiblesM.GetVisibleCollectibles())
        {
            if (col.collectibleType != Collectible.CollectibleType.Trophy)
            {
                if (col.tennisType != Collectible.TennisType.Tennis)
                {
                    cols.Add(col);
                }
            }
        }

        List<Collectible> hiddenCols = new List<Collectible>();

        foreach (Collectible hiddenCol in collectiblesM.GetHiddenCollectibles())
        {
            if (hiddenCol.collectibleType != Collectible.CollectibleType.Trophy)
            {
                hiddenCols.Add(hiddenCol);
            }
        }
        treasureIndex.UpdateIndex(cols, hiddenCols);
    }

    /// <summary>
    /// Closes the index and the general menu if they are open, then tries to select the dog in the
    /// current room. Sending it on a mission happens only when the room actually found the dog.
    /// </summary>
    public void TapIndexDog(ShibaStats stat, bool sendToMission = false)
    {
        if (shibindex.gameObject.activeSelf)
        {
            shibindexPopup.HidePop();
        }

        if (menuGeneral.gameObject.activeSelf)
        {
            menuGeneral.HidePop();
        }

        GameObject selectedShiba = null;

        if (currentRoom != null)
        {
            selectedShiba = currentRoom.TryDogSelect(stat);
        }

        if (sendToMission && selectedShiba != null)
        {
            menuShibaInfo.TapMission();
        }
    }


    /// <summary>
    /// If the current room can select the dog, nothing more happens. Otherwise the dog's status
    /// picks a scene: Bored goes to Barracks, Training and Training_Wait go to the training room,
    /// and OnMission stays put. index must be a valid position in shibaM.shibas.
    /// </summary>
    public void TapActionTraining(ref int index)
    {
        if (currentRoom != null && currentRoom.TryDogSelect(shibaM.shibas[index]))
        {

        }
        else
        {

            switch (shibaM.shibas[index].myStatus)
            {
                case ShibaStatus.Status.Bored:
                    GoBarracks(shibaM.shibas[index]);
                    break;
                case ShibaStatus.Status.Training:
                    GoTrainingRoom(shibaM.shibas[index]);

                    break;
                case ShibaStatus.Status.Training_Wait:
                    GoTrainingRoom(shibaM.shibas[index]);

                    break;
                case ShibaStatus.Status.OnMission:
                    break;
                default:
                    break;
            }
        }

    }

    void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Same camera motion as TapMenuShiba, with no menu.
    /// </summary>
    public void MoveCamera(GameObject dog)
    {
        zoomingIn = true;
        myCamera.DOOrthoSize(zoomIn, .2f).OnComplete(delegate ()
        {
            zoomingIn = false;
        });
        uiCamera.orthographicSize = zoomIn;

        myCamera.transform.DOMove(new Vector3(dog.transform.position.x, dog.transform.position.y + offsetCameraDog, myCamera.transform.position.z), 0.5f);
    }


    //CURRENCY UI
    public void AddCoins(int coins, bool updateUI = true, bool isAnimated = true)
    {
        currency.AddCoins(coins);
        if (updateUI && isAnimated)
        {
            UpdateCurrencyUI();
        }
        else if (updateUI && !isAnimated)
        {
            UpdateCurrencyUI(true);
        }
    }

    /// <summary>
    /// With updateUI, this always takes the animated path, which counts up only when the stored
    /// value has grown.
    /// </summary>
    public void AddPremiumCoins(int pCoins, bool updateUI = true)
    {
        currency.AddPremiumCoins(pCoins);
        if (updateUI)
        {
            UpdateCurrencyUI();
        }
    }

    /// <summary>
    /// Compares the number shown in each label with the stored amount. A rise starts a count-up
    /// from the shown value; a fall or no change stops any count-up and writes the value directly.
    /// For example, a label showing 10 with 25 coins stored counts 10 to 25, while 25 shown and 5
    /// stored jumps to 5.
    /// </summary>
    public void UpdateCurrencyUI(bool firstOne = false)
    {
        if (!firstOne)
        {
            int coinPrevValue = int.Parse(coinsText.text);
            if (coinPrevValue < currency.ReturnCoins())
            {
                // The previous count-up is stopped first so two coroutines never write the same
                // label at once.
                if (CoinsCoroutine != null)
                {
                    StopCoroutine(CoinsCoroutine);
                }
                CoinsCoroutine = AnimateCoinText(coinPrevValue, currency.ReturnCoins());
                StartCoroutine(CoinsCoroutine);
            }
            else
            {
                if (CoinsCoroutine != null)
                {
                    StopCoroutine(CoinsCoroutine);
                }
                coinsText.text = currency.ReturnCoins().ToString();
            }
            //DIAMONDS
            int diamondPrevValue = int.Parse(diamondsText.text);
            if (diamondPrevValue < currency.ReturnPremiumCoins())
            {
                if (DiamondsCoroutine != null)
                {
                    StopCoroutine(DiamondsCoroutine);
                }
                DiamondsCoroutine = AnimateDiamondText(diamondPrevValue, currency.ReturnPremiumCoins());
                StartCoroutine(DiamondsCoroutine);
            }
            else
            {
                if (DiamondsCoroutine != null)
                {
                    StopCoroutine(DiamondsCoroutine);
                }
                diamondsText.text = currency.ReturnPremiumCoins().ToString();
            }
        }
        else
        {
            coinsText.text = currency.ReturnCoins().ToString();
            diamondsText.text = currency.ReturnPremiumCoins().ToString();
        }

        if (!isMinigame)
        {
            recruitMachine.GetRecruitCost();
        }
    }

    IEnumerator AnimateCoinText(int oldValue, int newValue)
    {
        MusicManager.Instance.PlayGainCoins();
        // Inclusive bound, so the label always ends on newValue. Run time grows with the gain: 10
        // to 20 coins at 0.02 s per step is 11 steps, about 0.22 s.
        for (int i = oldValue; i <= newValue; i++)
        {
            coinsText.text = i.ToString();
            yield return new WaitForSeconds(0.02f);
        }
    }

    /// <summary>
    /// Same scheme as the coin count, but slower: 0 to 3 diamonds is four steps at 0.05 s, about
    /// 0.2 s.
    /// </summary>
    IEnumerator AnimateDiamondText(int oldValue, int newValue)
    {
        MusicManager.Instance.PlayGainDiamonds();
        for (int i = oldValue; i <= newValue; i++)
        {
            diamondsText.text = i.ToString();
            yield return new WaitForSeconds(0.05f);
        }
    }
    //ACTIONS    
    public void UpdateActions()
    {
        if (updateTimeCoroutine != null)
        {
            StopCoroutine(updateTimeCoroutine);
        }
        myActiveActions.Clear();
        foreach (ShibaStats shiba in shibaM.shibas)
        {
            if (shiba.myStatus == ShibaStatus.Status.OnMission)
            {
                bool anyOtherMissionLeft = false;
                foreach (MissionStats mission in MissionsController.Instance.missionsActive)
                {
                    // mission.shibaID is compared with the dog's index here and later used as a
                    // position in shibaM.shibas, so a dog's index equals its position in that
                    // list.
                    if (mission.shibaID == shiba.index)
                    {
                        if (mission.status == MissionStatus.Status.OnGoingMission || mission.status == MissionStatus.Status.MissionEnded)
                        {
                            anyOtherMissionLeft = true;
                        }

                    }
                }

                if (!anyOtherMissionLeft)
                {
                    shiba.myStatus = ShibaStatus.Status.Bored;
                }
            }
        }

        //UPDATE LIST MISSIONS
        foreach (MissionStats stat in MissionsController.Instance.missionsActive)
        {
            if (stat.status == MissionStatus.Status.OnGoingMission)
            {
                MainGameAction newAction = new MainGameAction(ActionType.Mission, stat.missionID);
                myActiveActions.Add(newAction);

            }
            else if (stat.status == MissionStatus.Status.MissionEnded)
            {
                MainGameAction newAction = new MainGameAction(ActionType.MissionFinished, stat.missionID);
                myActiveActions.Add(newAction);
            }
        }

        foreach (ActionsPanels ap in actionsPanels)
        {
            ap.gameObject.SetActive(false);
        }

        for (int i = 0; i < myActiveActions.Count; i++)
        {
            actionsPanels[i].gameObject.SetActive(true);

            if (myActiveActions[i].actionType == ActionType.Mission)
            {
                int id = myActiveActions[i].actionIndex;
                // Converts the mission id held by the action into that mission's position in
                // missionsActive.
                int missionIndex = MissionsController.Instance.GetMissionActiveID(ref id);

                MissionOngoingTimer missionTimer = TimeEventsManager.Instance.GetMissionTimer(ref myActiveActions[i].actionIndex);
                if (missionTimer != null)
                {
                    if (missionTimer.GetRemainingSeconds(ref missionTimer.mission.timeStarted) > 0)
                    {
                        string secondsText = LanguageWizard.GetGameText(secondsKey);
                        string minutesText = LanguageWizard.GetGameText(minutesKey);
                        // The cast drops the fraction, so 59.4 s shows as 00 and 59. UpdateTimeUI
                        // rounds up, so the same time shows as 01 and 00 on the next tick.
                        System.TimeSpan t = new System.TimeSpan(0, 0, (int)missionTimer.GetRemainingSeconds(ref missionTimer.mission.timeStarted));

                        // t.Minutes leaves out whole hours. 125 s shows as 02 and 05, while 3700 s
                        // shows as 01 and 40.
                        string text = string.Format("{0:00}" + minutesText + " {1:00}" + secondsText + " ", t.Minutes, t.Seconds);

                        ShibaStats myShiba = shibaM.shibas[MissionsController.Instance.missionsActive[missionIndex].shibaID];
                        actionsPanels[i].UpdatePanel(myActiveActions[i], text, myShiba);
                    }
                    else
                    {
                        // A timer with no time left, or no timer at all, shows the panel with an
                        // empty text in its finished state.
                        ShibaStats myShiba = shibaM.shibas[MissionsController.Instance.missionsActive[missionIndex].shibaID];
                        actionsPanels[i].UpdatePanel(myActiveActions[i], "", myShiba);
                        actionsPanels[i].Finished();

                    }
                }
                else
                {
                    ShibaStats myShiba = shibaM.shibas[MissionsController.Instance.missionsActive[missionIndex].shibaID];
                    actionsPanels[i].UpdatePanel(myActiveActions[i], "", myShiba);
                    actionsPanels[i].Finished();

                }
            }
            else if (myActiveActions[i].actionType == ActionType.MissionFinished)
            {

                int id = myActiveActions[i].actionIndex;
                int missionIndex = MissionsController.Instance.GetMissionActiveID(ref id);
                ShibaStats myShiba = shibaM.shibas[MissionsController.Instance.missionsActive[missionIndex].shibaID];

                actionsPanels[i].UpdatePanel(myActiveActions[i], "", myShiba);
                actionsPanels[i].Finished();
            }
        }
        updateTimeCoroutine = UpdateTimeUI();
        StartCoroutine(updateTimeCoroutine);
    }

    /// <summary>
    /// Refreshes every panel once a second while any action exists, and stops by itself when the
    /// list is empty. It never rebuilds the list; UpdateActions stops it, rebuilds, and starts a
    /// new run. Unlike UpdateActions, it checks missionIndex against missionsActive before
    /// indexing.
    /// </summary>
    public IEnumerator UpdateTimeUI()
    {
        while (myActiveActions.Count > 0)
        {
            for (int i = 0; i < myActiveActions.Count; i++)
            {
                if (myActiveActions[i].actionType == ActionType.Mission)
                {
                    int id = myActiveActions[i].actionIndex;
                    int missionIndex = MissionsController.Instance.GetMissionActiveID(ref id);

                    MissionOngoingTimer missionTimer = TimeEventsManager.Instance.GetMissionTimer(ref myActiveActions[i].actionIndex);
                    if (missionTimer != null)
                    {
                        if (missionTimer.GetRemainingSeconds(ref missionTimer.mission.timeStarted) > 0)
                        {
                            string secondsText = LanguageWizard.GetGameText(secondsKey);
                            string minutesText = LanguageWizard.GetGameText(minutesKey);
                            // Rounds up, so a timer with 0.3 s left still shows 00 and 01 until it
                            // reaches zero.
                            System.TimeSpan t = new System.TimeSpan(0, 0, Mathf.CeilToInt(missionTimer.GetRemainingSeconds(ref missionTimer.mission.timeStarted)));
                            string text = string.Format("{0:00}" + minutesText + " {1:00}" + secondsText + " ", t.Minutes, t.Seconds);

                            if (missionIndex < MissionsController.Instance.missionsActive.Count)
                            {
                                ShibaStats myShiba = shibaM.shibas[MissionsController.Instance.missionsActive[missionIndex].shibaID];
                                actionsPanels[i].UpdatePanel(myActiveActions[i], text, myShiba);

                            }

                        }
                        else
                        {
                            if (missionIndex < MissionsController.Instance.missionsActive.Count)
                            {
                                ShibaStats myShiba = shibaM.shibas[MissionsController.Instance.missionsActive[missionIndex].shibaID];
                                actionsPanels[i].UpdatePanel(myActiveActions[i], "", myShiba);
                            }
                            actionsPanels[i].Finished();
                        }

                    }
                    else
                    {
                        if (missionIndex < MissionsController.Instance.missionsActive.Count)
                        {
                            ShibaStats myShiba = shibaM.shibas[MissionsController.Instance.missionsActive[missionIndex].shibaID];
                            actionsPanels[i].UpdatePanel(myActiveActions[i], "", myShiba);
                        }
                        actionsPanels[i].Finished();
                    }

                }
                else if (myActiveActions[i].actionType == ActionType.MissionFinished)
                {

                    int id = myActiveActions[i].actionIndex;
                    int missionIndex = MissionsController.Instance.GetMissionActiveID(ref id);

                    if (missionIndex < MissionsController.Instance.missionsActive.Count)
                    {
                        ShibaStats myShiba = shibaM.shibas[MissionsController.Instance.missionsActive[missionIndex].shibaID];

                        actionsPanels[i].UpdatePanel(myActiveActions[i], "", myShiba);
                    }
                    actionsPanels[i].Finished();
                }

            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// SelectDogMission and FinishAnimMission pass this count to SendShibasToMission when a dog is
    /// sent.
    /// </summary>
    public int GetActionNumber()
    {
        return myActiveActions.Count;
    }

    /// <summary>
    /// Outside Barracks, it stores the id with finishMission and loads Barracks, where Start calls
    /// this method again. In Barracks, it clears the flag, hides the menus, looks up the mission's
    /// chest type, rolls its rewards and the power gained, and starts RewardAnim with the mission's
    /// dog.
    /// </summary>
    public void FinishMission(ref int id)
    {
        //Detect scene
        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.name != sceneBarracks)
        {
            shibaSelection.idMission = id;
            shibaSelection.finishMission = true;
            GoBarracks();
        }
        else
        {
            //Finish mission
            int missionIndex = MissionsController.Instance.GetMissionActiveID(ref id);
            int missionID = MissionsController.Instance.missionsActive[missionIndex].missionID;

            //Give reward chance 
            shibaSelection.finishMission = false;
            ToggleTopUI(false);
            ToggleBottomUI(false);
            // The chest type is looked up here for the roll and again two lines below for the
            // power and the animation, with the same mission id both times.
            ChestData.ChestReward[] newRewards = chests.GetReward(MissionsController.Instance.GetMissionReward(ref missionID));

            ShibaStats shibaMission = shibaM.shibas[MissionsController.Instance.missionsActive[missionIndex].shibaID];

            ChestsDatas.RewardChestType chest = MissionsController.Instance.GetMissionReward(ref missionID);
            int powerGained = MissionsController.Instance.GetPowerGained(chest);
            StartCoroutine(RewardAnim(newRewards, shibaMission, chest, powerGained, id));
        }
    }


    /// <summary>
    /// Closes the team popup, sends the dog with the current action count, then refreshes the
    /// panels and the room.
    /// </summary>
    public void SelectDogMission(ShibaStats stats, int id)
    {
        print(GetActionNumber());
        selectTeamPop.HidePop();
        MissionsController.Instance.SendShibasToMission(stats, GetActionNumber());

        UpdateActions();
        currentRoom.UpdateLocalShibas();
    }

    /// <summary>
    /// Two passes over the list: the first counts entries whose class is not None so the array has
    /// the exact size, and the second copies them in order. For example, [A, None, B] becomes [A,
    /// B]. The panels and the room are refreshed afterwards.
    /// </summary>
    public void SendDogsMission(List<ShibaStats> shibasMission, int id)
    {
        int dogCount = 0;

        for (int k = 0; k < shibasMission.Count; k++)
        {
            if (shibasMission[k].myClass != ShibaClasses.Classes.None)
            {
                dogCount++;
            }
        }
        ShibaStats[] shibas = new ShibaStats[dogCount];
        int counterDog = 0;
        for (int i = 0; i < shibasMission.Count; i++)
        {
            if (shibasMission[i].myClass != ShibaClasses.Classes.None)
            {
                shibas[counterDog] = shibasMission[i];
                counterDog++;
            }
        }
        UpdateActions();
        currentRoom.UpdateLocalShibas();
    }
    public void OpenTeamSelection(MissionStats mStats)
    {
        selectTeamPop.gameObject.SetActive(true);
    }


    /// <summary>
    /// Acts only when the camera is at least at the close zoom and no zoom-in tween is running, so
    /// a tap during the 0.2 s zoom-in does not reverse it.
    /// </summary>
    public void DoZoomOut()
    {
        if (myCamera.orthographicSize >= zoomIn && !zoomingIn)
        {
            myCamera.DOOrthoSize(zoomOut, .3f);
            uiCamera.orthographicSize = zoomOut;
        }
    }

    public void ToggleTopUI(bool isShowing)
    {
        menuG.ToggleTopUI(isShowing);
    }
    public void ToggleBottomUI(bool isShowing)
    {
        menuG.ToggleBottomUI(isShowing);

    }

    /// <summary>
    /// Starts the send animation. isDoingAnim stays true until FinishAnimMission, which registers
    /// the mission and restores the UI.
    /// </summary>
    public void NewMissionSend(ShibaStats stats, ShibaInteractive shibaToSend)
    {
        isDoingAnim = true;
        isBusy = true;
        shibaMenu.HidePopExtra(false);
        missionAnim.SetInfo(shibaToSend, stats);
        missionAnim.gameObject.SetActive(true);
        ToggleTopUI(false);
        ToggleBottomUI(false);
    }

    /// <summary>
    /// The mission is registered only here, after the animation. Tutorial phases 3, 7 and 13, the
    /// same phases CanTapDogTut allows, advance the tutorial and keep isBusy true.
    /// </summary>
    public void FinishAnimMission(ShibaStats stats, ShibaInteractive shibaToSend)
    {
        MissionsController.Instance.SendShibasToMission(stats, GetActionNumber());
        UpdateActions();
        currentRoom.UpdateLocalShibas();
        ToggleTopUI(true);
        ToggleBottomUI(true);
        isBusy = false;
        isDoingAnim = false;

        if (myTutorial.tutorialPhase == 13 || myTutorial.tutorialPhase == 3 || myTutorial.tutorialPhase == 7)
        {
            myTutorial.NextPhase();
            isBusy = true;
        }
    }


    /// <summary>
    /// The panels are rebuilt before the return sequence, which may then show the collectible that
    /// was won.
    /// </summary>
    public void FinishRewardAnim(bool hasCollectible, ShibaStats returnedDog, Collectible collectible = null)
    {
        UpdateActions();
        StartCoroutine(FinishRewardCorutine(hasCollectible, returnedDog, collectible));
    }

    /// <summary>
    /// Undoes RewardAnim by hiding the treasure animation and turning both cameras back on, then
    /// snaps the camera to the returning dog if it is in the room. A trophy opens the treasure
    /// canvas (tutorial phase 9), another collectible makes the camera fly to it and has it
    /// reappear (phase 5), and no collectible restores the UI (phase 15). Each matching tutorial
    /// phase advances the tutorial and keeps isBusy true.
    /// </summary>
    IEnumerator FinishRewardCorutine(bool hasCollectible, ShibaStats returnedDog, Collectible collectible)
    {
        isBusy = true;
        treasureAnim.gameObject.SetActive(false);

        myCamera.gameObject.SetActive(true);
        uiCamera.gameObject.SetActive(true);
        ShowShibas();
        loading.ExitWhiteFade();

        GameObject shibaInGame = currentRoom.FindShiba(returnedDog);
        if (shibaInGame != null)
        {
            MoveCameraShiba(false, shibaInGame);
        }


        if (collectible != null)
        {
            if (collectible.collectibleType == Collectible.CollectibleType.Trophy)
            {
                treasureCanvas.FindCollectible(collectible);

                ToggleTreasureCanvas(true);
                if (myTutorial.tutorialPhase == 9)
                {
                    yield return new WaitForSeconds(1f);
                    myTutorial.NextPhase();
                    isBusy = true;
                }
            }
            else
            {
                yield return new WaitForSeconds(0.4f);
                // The camera takes 1 s to reach the collectible, and AppearCollectible keeps the
                // object hidden for 0.9 s, so it appears with the poof as the camera arrives.
                MoveCameraCollectible(true, collectible, true);
                yield return new WaitForSeconds(0.5f);
                isBusy = false;
                ToggleBottomUI(true);

                if (myTutorial.tutorialPhase == 5)
                {
                    yield return new WaitForSeconds(0.3f);
                    myTutorial.NextPhase();
                    isBusy = true;
                }
            }

            ToggleTopUI(true);
            UpdateCurrencyUI();
        }
        else
        {
            yield return new WaitForSeconds(0.4f);
            print("no collectibles");
            isBusy = false;
            ToggleTopUI(true);
            ToggleBottomUI(true);

            UpdateCurrencyUI();

            if (myTutorial.tutorialPhase == 15)
            {
                yield return new WaitForSeconds(0.5f);
                myTutorial.NextPhase();
                isBusy = true;
            }
        }
    }

    /// <summary>
    /// Reassigns dogs to rooms before shuffling the current one.
    /// </summary>
    public void ReturnShiba()
    {
        roomM.AssignRoomShibas();
        currentRoom.ShuffleAllShibas();
    }

    /// <summary>
    /// Both branches set the zoom at once; isAnimated only changes whether the position tweens over
    /// 0.5 s or snaps.
    /// </summary>
    public void MoveCameraShiba(bool isAnimated, GameObject shibaG)
    {
        if (isAnimated)
        {
            myCamera.orthographicSize = zoomIn;
            uiCamera.orthographicSize = zoomIn;
            myCamera.transform.DOMove(new Vector3(shibaG.transform.position.x, shibaG.transform.position.y + offsetCameraDog, myCamera.transform.position.z), 0.5f);
        }
        else
        {
            myCamera.orthographicSize = zoomIn;
            uiCamera.orthographicSize = zoomIn;
            myCamera.transform.position = new Vector3(shibaG.transform.position.x, shibaG.transform.position.y + offsetCameraDog, myCamera.transform.position.z);
        }
    }

    /// <summary>
    /// Uses the last entry in collects whose myCollectible is col, so col must be among the objects
    /// UpdateCollectibles gathered in Barracks. Unlike the dog methods, it adds no vertical offset,
    /// and the animated move takes 1 s. isNew also plays the appear effect.
    /// </summary>
    public void MoveCameraCollectible(bool isAnimated, Collectible col, bool isNew = false)
    {
        List<Collectible> visibleCol = collectiblesM.GetVisibleCollectibles();
        GameObject colActive = null;

        foreach (CollectibleInGame colInGame in collects)
        {
            if (colInGame.myCollectible == col)
            {
                colActive = colInGame.gameObject;
            }
        }

        if (isAnimated)
        {
            myCamera.orthographicSize = zoomIn;
            uiCamera.orthographicSize = zoomIn;
            myCamera.transform.DOMove(new Vector3(colActive.transform.position.x, colActive.transform.position.y, myCamera.transform.position.z), 1f);
        }
        else
        {
            myCamera.orthographicSize = zoomIn;
            uiCamera.orthographicSize = zoomIn;
            myCamera.transform.position = new Vector3(colActive.transform.position.x, colActive.transform.position.y, myCamera.transform.position.z);
        }

        if (isNew)
        {
            StartCoroutine(AppearCollectible(colActive));
        }
    }

    /// <summary>
    /// Hides the object, waits 0.9 s, moves the poof particles to it and restarts them by toggling,
    /// then shows the object 0.2 s later.
    /// </summary>
    IEnumerator AppearCollectible(GameObject col)
    {
        col.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.9f);
        poofParticle.transform.position = col.transform.position;
        poofParticle.SetActive(false);
        poofParticle.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        col.gameObject.SetActive(true);
    }

    /// <summary>
    /// Passes the rewards to the treasure animation before the fade. After 0.4 s, while the screen
    /// is covered, it shows that animation and turns off both cameras, which FinishRewardCorutine
    /// turns back on. An open tutorial minigame is closed here.
    /// </summary>
    IEnumerator RewardAnim(ChestData.ChestReward[] rewards, ShibaStats shibaMission, ChestsDatas.RewardChestType rewardChestType,
        int powerGained, int idMission)
    {
        treasureAnim.SetInfo(shibaMission, rewards, rewardChestType, powerGained, idMission);
        loading.DoFade();

        yield return new WaitForSeconds(0.4f);
        treasureAnim.gameObject.SetActive(true);
        myCamera.gameObject.SetActive(false);
        uiCamera.gameObject.SetActive(false);

        if (myTutorial.gameObject.activeSelf && minigame != null)
        {

            FinishTutMinigame();
        }
    }

    /// <summary>
    /// A video boost opens the ad popup for this action. A coin boost opens the confirm popup only
    /// if the player can pay the cost; otherwise the store opens.
    /// </summary>
    public void ChargeBooster(int cost, ref int actionInt, bool isVideo, ActionsPanels myPanel)
    {
        if (isVideo)
        {
            popAd.gameObject.SetActive(true);
            popAd.missionID = actionInt;
        }
        else
        {
            if (currency.hasCoinsToSpend(cost))
            {
                // Turning the popup off before SetInfo and on again afterwards means it is freshly
                // activated with the new info, even if it was already open.
                popBoostCoins.gameObject.SetActive(false);
                popBoostCoins.SetInfo(actionInt, cost, myPanel);
                popBoostCoins.gameObject.SetActive(true);
            }
            else
            {
                ToggleStore(true);
            }
        }
    }

    /// <summary>
    /// Opens the ad popup and leaves the menus as they are; ShowVideo does the same but also hides
    /// both menu bars.
    /// </summary>
    public void OpenVideo(int missionID)
    {
        popAd.missionID = missionID;
        popAd.gameObject.SetActive(true);
    }

    /// <summary>
    /// Ignored while the tutorial is active, in both directions.
    /// </summary>
    public void ToggleStore(bool isOpen)
    {
        if (!myTutorial.gameObject.activeSelf)
        {
            if (isOpen)
            {
                menuG.ToggleStore(true);

                storePop.gameObject.SetActive(true);
                ToggleBottomUI(false);
            }
            else
            {
                menuG.ToggleStore(false);
                storePop.HidePop();
                ToggleBottomUI(true);

            }
        }
    }


    /// <summary>
    /// Finishing a video finishes the mission, including the Barracks reload when called elsewhere.
    /// </summary>
    public void FinishVideo(ref int missionID)
    {
        FinishMission(ref missionID);
    }

    /// <summary>
    /// Opening hides the general menu first. Closing is handled by the canvas's own Close.
    /// </summary>
    public void ToggleTreasureCanvas(bool open)
    {
        if (open)
        {
            if (menuGeneral.gameObject.activeSelf)
            {
                menuGeneral.HidePop();
            }
            ToggleTreasureIcon(true);
            treasureCanvas.gameObject.SetActive(true);
            ToggleBottomUI(false);
        }
        else
        {
            treasureCanvas.Close();
        }
    }

    /// <summary>
    /// Opening hides the general menu first. Closing also refreshes the room's gashapon machine
    /// when one is set.
    /// </summary>
    public void ToggleGashapon(bool open)
    {
        if (open)
        {
            if (menuGeneral.gameObject.activeSelf)
            {
                menuGeneral.HidePop();
            }

            menuG.ToggleGasha(true);
            gashaponPop.gameObject.SetActive(true);
            ToggleBottomUI(false);
        }
        else
        {

            menuG.ToggleGasha(false);
            gashaponPop.HidePop();
            ToggleBottomUI(true);
            if (gashaponMachine != null)
            {
                gashaponMachine.GetComponent<GashaRoomButton>().UpdateGasha();
            }
        }
    }

    public void ToggleTreasureIcon(bool isTreasure)
    {
        menuG.ToggleTreasure(isTreasure);
    }

    /// <summary>
    /// fromDetail is set before FindCollectible, so the canvas knows it was opened from a detail
    /// view.
    /// </summary>
    public void OpenTreasureFromDetail(Collectible col)
    {
        treasureCanvas.fromDetail = true;
        treasureCanvas.FindCollectible(col);
        ToggleTreasureCanvas(true);
        ToggleTopUI(true);
    }

    public void ShowVideo(int missionID)
    {
        popAd.missionID = missionID;
        popAd.gameObject.SetActive(true);
        ToggleBottomUI(false);
        ToggleTopUI(false);
    }

    public void ToggleSettings(bool isOpen)
    {
        if (isOpen)
        {
            popSettings.gameObject.SetActive(true);
        }
        else
        {
            popSettings.HidePop();
        }
    }

    /// <summary>
    /// The recruit machine may be tapped only in tutorial phase 1.
    /// </summary>
    public bool CanTapMachineTut()
    {
        if (myTutorial.tutorialPhase == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Dogs may be tapped only in tutorial phases 3, 7 and 13, the phases in which
    /// FinishAnimMission advances the tutorial.
    /// </summary>
    public bool CanTapDogTut()
    {
        if (myTutorial.tutorialPhase == 3 || myTutorial.tutorialPhase == 7 || myTutorial.tutorialPhase == 13)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Centres on the newest dog, the last element of shibaM.shibas.
    /// </summary>
    public void CameraLastDog()
    {
        GameObject lastShiba = currentRoom.FindShiba(shibaM.shibas[shibaM.shibas.Count - 1]);
        MoveCamera(lastShiba);
    }

    public bool LastRecruitTutorial()
    {
        if (myTutorial.tutorialPhase == 17)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// True from NewMissionSend until FinishAnimMission.
    /// </summary>
    bool isDoingAnim;
    public bool IsAnimatingDog()
    {
        return isDoingAnim;
    }

    /// <summary>
    /// Disables the main camera component, not its game object. FinishTutMinigame turns it back on
    /// and hides the minigame.
    /// </summary>
    public void SetupTutMinigame()
    {

        minigame = Instantiate(tutorialMinigamePrefab);

        myCamera.enabled = false;
    }

    void FinishTutMinigame()
    {
        minigame.SetActive(false);
        myCamera.enabled = true;

    }

    /// <summary>
    /// Snaps the zoom, then moves to the machine over 1 s, with no vertical offset.
    /// </summary>
    public void MoveCameraGasha()
    {
        myCamera.orthographicSize = zoomIn;
        uiCamera.orthographicSize = zoomIn;
        myCamera.transform.DOMove(new Vector3(gashaponMachine.transform.position.x, gashaponMachine.transform.position.y, myCamera.transform.position.z), 1f);
    }

    public void TurnOffShibaSelector()
    {
        myTutorial.shibaTutSelector.SetActive(false);
    }

    /// <summary>
    /// The tutorial uses the first dog in the list.
    /// </summary>
    public GameObject FindShibaTut()
    {
        return currentRoom.FindShiba(shibaM.shibas[0]);
    }
}
