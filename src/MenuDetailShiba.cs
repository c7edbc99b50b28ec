/*
 * Shows one dog's detail page with level heads, trophies and action buttons, and lets the player
 * reskin the dog from a chosen head. SetInfo must run before the panel is enabled, because
 * OnEnable reads the stored stats and trophy list. OnEnable hides the top and bottom bars and
 * locks every head and trophy. It then unlocks heads up to the dog's level and trophies found
 * among the visible collectibles. Close and Escape play the exit animation and restore the bars,
 * and Finish deactivates the panel and may reopen the index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class MenuDetailShiba : MonoBehaviour
{
    public ShibaHeads shibaheads;
    public Image[] shibaLevels;
    public Image[] shibaTreasures;
    public TextMeshProUGUI shibaName;
    public TextMeshProUGUI shibaDesc;
    public UIManager uiManager;
    public Animator myAnim;
    public Transform shibaPartsParent;
    public MaterialList shibaMaterials;
    public Button goMissionButton;
    public Button goTrainButton;
    public Button findShibaButton;

    public CollectiblesList collectiblesList;

    public ShibaOrejas shibaOrejas;

    public RuntimeAnimatorController[] controllers;
    public Animator shibaAnim;

    List<SkinnedMeshRenderer> shibaRenderers;
    ShibaStats shibaStats;
    bool returnShibindex;
    List<Collectible> dogCollectibles;

    [SerializeField] Button[] treasures;
    [SerializeField] Sprite lockedTrophy;
    [SerializeField] Sprite lockedShiba;

    const string animExit = "CanvasDetail_Out";

    void Awake()
    {
        shibaRenderers = new List<SkinnedMeshRenderer>();
        foreach (Transform shibaPart in shibaPartsParent)
        {
            shibaRenderers.Add(shibaPart.GetComponent<SkinnedMeshRenderer>());
        }
    }

    public void SetInfo(ShibaStats shiba)
    {
        shibaStats = shiba;
        dogCollectibles = collectiblesList.GetTrophies(shibaStats.myClass);

        
        
        // The ear lookup chooses the preview animator: controllers[1] when it returns true,
        // otherwise controllers[0].
        if (shibaOrejas.GetShibaOreja(shiba.myClass, ref shiba.level))
        {
            shibaAnim.runtimeAnimatorController = controllers[1];
        }
        else shibaAnim.runtimeAnimatorController = controllers[0];
    }

    void OnEnable()
    {
        uiManager.ToggleTopUI(false);
        uiManager.ToggleBottomUI(false);
        // Turning the Animator off and on restarts it from its default state each time the panel
        // opens.
        myAnim.enabled = false;
        myAnim.enabled = true;
        shibaName.text = LanguageWizard.GetDogText(shibaStats.myName);
        shibaDesc.text = LanguageWizard.GetDogText(shibaStats.myDescription);
        for (int i = 0; i < shibaLevels.Length; i++)
        {
            shibaLevels[i].sprite = lockedShiba;
            shibaLevels[i].GetComponent<Button>().interactable = false;
        }
        // Unlocks heads for levels 1 up to the dog's level. For example, level 2 unlocks indices 0
        // and 1 with fakeLevel 1 and 2. The level must not exceed the number of head images.
        for (int i = 0; i < shibaStats.level; i++)
        {
            int fakeLevel = i + 1;
            shibaLevels[i].sprite = shibaheads.GetHead(shibaStats.myClass, ref fakeLevel);
            shibaLevels[i].GetComponent<Button>().interactable = true;
        }

        foreach (var item in shibaRenderers)
        {
            item.material = shibaMaterials.GetMaterialFront(shibaStats.myClass, ref shibaStats.fakeLevel);
        }

        // Only a Bored dog can be sent, trained or searched for, and any other status turns all
        // three buttons off.
        if(shibaStats.myStatus != ShibaStatus.Status.Bored)
        {
            goMissionButton.interactable = false;
            goTrainButton.interactable = false;
            findShibaButton.interactable = false;
        }
        else
        {
            goMissionButton.interactable = true;
            goTrainButton.interactable = true;
            findShibaButton.interactable = true;
        }


        for (int i = 0; i < treasures.Length; i++)
        {
            treasures[i].GetComponent<Image>().sprite = lockedTrophy;
            treasures[i].interactable = false;
        }
        // Trophy slot i lights up when the dog's i-th trophy appears among the visible
        // collectibles. treasures needs at least as many entries as the dog has trophies.
        for (int i = 0; i < dogCollectibles.Count; i++)
        {
            foreach (var item in collectiblesList.GetVisibleCollectibles())
            {
                if (dogCollectibles[i] == item)
                {
                    treasures[i].GetComponent<Image>().sprite = item.GetPreviewSprite();
                    treasures[i].interactable = true;

                    print("find trophy");
                }
            }
         }

        // At three or more used actions the mission button is turned off. ActionLimit also keeps
        // it off for any dog that is not Bored.
        if(uiManager.GetActionNumber() >= 3)
        {
            ActionLimit(false);
        }
        else
        {
            ActionLimit(true);
        }
    }


    void ActionLimit(bool canSend)
    {
        goMissionButton.interactable = canSend;

        if(shibaStats.myStatus != ShibaStatus.Status.Bored)
        {
            goMissionButton.interactable = false;
        }
    }

    public void TapTreasure(int index)
    {
        uiManager.OpenTreasureFromDetail(dogCollectibles[index]);
    }

    public void Close(bool _returnShibindex)
    {
        returnShibindex = _returnShibindex;
        myAnim.Play(animExit, 0, 0f);
        uiManager.ToggleTopUI(true);
        uiManager.ToggleBottomUI(true);
    }

    /// <summary>
    /// returnShibindex, set by Close or by Escape, decides whether the index reopens after the
    /// panel hides.
    /// </summary>
    void Finish()
    {
        gameObject.SetActive(false);
        if (returnShibindex)
        {
            uiManager.ToggleShibindex();
        }  
    }

    public void TapFindShiba()
    {
        Close(false);
        uiManager.TapIndexDog(shibaStats, false);
    }

    public void TapGoMission()
    {
        Close(false);
        uiManager.TapIndexDog(shibaStats, true);
    }

    public void TapTrain()
    {
        uiManager.GoDigMinigame(shibaStats);
    }

    /// <summary>
    /// index is the tapped head's level. It picks the material, is saved as fakeLevel, and is then
    /// pushed to the dog's prefab and the room dogs.
    /// </summary>
    public void TapShibaHead(int index)
    {
        foreach (var item in shibaRenderers)
        {
            item.material = shibaMaterials.GetMaterialFront(shibaStats.myClass, ref index);
        }

        shibaStats.fakeLevel = index;
        shibaStats.UpdatePrefab();
        uiManager.UpdateRoomShibas();
    }

    public void Update()
    {
        // Escape acts like Close(true), so the index reopens when Finish runs.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            returnShibindex = true;
            myAnim.Play(animExit, 0, 0f);
            uiManager.ToggleTopUI(true);
            uiManager.ToggleBottomUI(true);
        }
    }
}
