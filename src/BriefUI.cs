/*
 * Runs a mission briefing with up to three dog slots, where the length of lvls sets how many slots
 * are used. Awake caches the skinned renderers under each slot model and turns them black.
 * OnEnable resets three empty selections and copies the manager's dog list, then SetupInfo
 * restores the silhouettes and lays out the slots. SetupInfoShiba fills a slot, recolors it and
 * rebuilds the available list, and the protect button becomes usable only when the filled slots
 * equal lvls.Length. SendShibas poses the dogs, waits three seconds and hands the selection to the
 * manager, while FinishClosing releases the busy flag and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BriefUI : MonoBehaviour
{
    public UIManager uiManager;
    public TextMeshProUGUI missionName;
    public TextMeshProUGUI description;
    public TextMeshProUGUI placeText;
    public Transform[] shibas;
    public Animator[] shibaAnimators;
    public TextMeshProUGUI[] names;
    public TextMeshProUGUI[] levels;
    public TextMeshProUGUI[] requiredLevels;
    public Material blackMaterial;
    public Button protectButton;
    public Image treasureImage;
    public TextMeshProUGUI treasureText;
    public Image mapImage;


    public MaterialList shibaMaterials;
    public ShibindexMission shibindex;

    public Button closeButton;

    public TextMeshProUGUI actionText;

    MissionStats missionStats;
    List<List<SkinnedMeshRenderer>> meshRenderers;

    /// <summary>
    /// Required level per used slot. Its length (1, 2 or 3) decides which of the three slot models
    /// are shown and how many dogs must be picked.
    /// </summary>
    [SerializeField] int[] lvls;

    List<ShibaStats> shibasSelected;
    List<ShibaStats> shibasAvailable;

    const string exitTrigger = "Exit";
    const string poseTrigger = "PoseStill";
    const string poseNumber = "PoseNumber";
    Animator myAnim;


    void Awake()
    {
        shibasAvailable = new List<ShibaStats>();
        meshRenderers = new List<List<SkinnedMeshRenderer>>();
        shibasSelected = new List<ShibaStats>();

        myAnim = GetComponent<Animator>();
        for (int i = 0; i < shibas.Length; i++)
        {
            meshRenderers.Add(new List<SkinnedMeshRenderer>());
            // Renderers are found by a fixed child path, child 1 of child 0 of each slot model,
            // and each of its children is expected to carry a SkinnedMeshRenderer.
            for (int j = 0; j < shibas[i].GetChild(0).GetChild(1).childCount; j++)
            {
                meshRenderers[i].Add(shibas[i].GetChild(0).GetChild(1).GetChild(j).GetComponent<SkinnedMeshRenderer>());
                meshRenderers[i][j].material = blackMaterial;
            }
        }
    }

    void OnEnable()
    {
        uiManager.isBusy = true;
        shibasAvailable.Clear();
        shibasSelected.Clear();
        // Three placeholder entries with class None keep slot indices 0 to 2 addressable before
        // any pick. CheckEnableButton counts only entries whose class is not None.
        for (int i = 0; i < 3; i++)
        {
            shibasSelected.Add(new ShibaStats(ShibaClasses.Classes.None, ""));
        }

        foreach (var shiba in uiManager.shibaM.shibas)
        {
            shibasAvailable.Add(shiba);
        }
        protectButton.interactable = false;
        closeButton.interactable = true;
    }

    /// <summary>
    /// Rebuilds from the manager's full list and then drops the dogs currently in slots, so a dog
    /// picked for one slot is not offered again.
    /// </summary>
    void UpdateShibasAvailable()
    {
        shibasAvailable.Clear();
        foreach (var shiba in uiManager.shibaM.shibas)
        {
            shibasAvailable.Add(shiba);
        }
        for (int i = 0; i < shibasSelected.Count; i++)
        {
            if(shibasAvailable.Contains(shibasSelected[i]))
            {
                shibasAvailable.Remove(shibasSelected[i]);
            }
        }
    }

    public void SetupInfo(MissionStats mStats)
    {
        missionStats = mStats;
        foreach (var item in names)
        {
            item.text = "???";
        }
        foreach (var item in levels)
        {
            item.text = "Lvl: ?";
        }
        for (int i = 0; i < meshRenderers.Count; i++)
        {
            for (int j = 0; j < meshRenderers[i].Count; j++)
            {
                meshRenderers[i][j].material = blackMaterial;
            }
        }
        // Child 2 of child 0 in each slot is shown here and hidden in SetupInfoShiba once a dog
        // fills that slot.
        foreach (var shiba in shibas)
        {
            shiba.GetChild(0).GetChild(2).gameObject.SetActive(true);
        }

        SetupShibas();
    }

    public void ClickSelectTeam()
    {
        uiManager.OpenTeamSelection(missionStats);
    }

    public void TapShiba1()
    {
        shibindex.gameObject.SetActive(true);
        shibindex.SetRequirement(0, lvls[0]);
    }

    /// <summary>
    /// With a single required level only the middle slot is visible, so it reads lvls[0]. Otherwise
    /// slot 1 uses lvls[1].
    /// </summary>
    public void TapShiba2()
    {
        shibindex.gameObject.SetActive(true);
        if (lvls.Length == 1)
        {
            shibindex.SetRequirement(1, lvls[0]);
        }
        else
        shibindex.SetRequirement(1, lvls[1]);
    }

    /// <summary>
    /// With two levels the visible slots are 0 and 2, so slot 2 maps to lvls[1]. For example, lvls
    /// {3,5} gives slot 2 a requirement of 5.
    /// </summary>
    public void TapShiba3()
    {
        shibindex.gameObject.SetActive(true);
        if (lvls.Length == 2)
        {
            shibindex.SetRequirement(2, lvls[1]);
        }
        else
        shibindex.SetRequirement(2, lvls[2]);
    }

    public void SetupShibas()
    {
        foreach (Transform shiba in shibas)
        {
            shiba.gameObject.SetActive(true);
        }
        // One level uses only the middle model, and two levels use the outer pair. Three or more
        // levels use all three models with lvls[0] to lvls[2].
        switch (lvls.Length)
        {
            case 1:
                shibas[0].gameObject.SetActive(false);
                shibas[2].gameObject.SetActive(false);
                requiredLevels[1].text = "Lvl: " + lvls[0];
                break;
            case 2:
                shibas[1].gameObject.SetActive(false);
                requiredLevels[0].text = "Lvl: " + lvls[0];
                requiredLevels[2].text = "Lvl: " + lvls[1];

                break;
            default:
                requiredLevels[0].text = "Lvl: " + lvls[0];
                requiredLevels[1].text = "Lvl: " + lvls[1];
                requiredLevels[2].text = "Lvl: " + lvls[2];
                break;
        }
    }

    public void SetupInfoShiba(int shibaSelected, ShibaStats shiba)
    {
        names[shibaSelected].text = shiba.myName;
        levels[shibaSelected].text = "Lvl: " + shiba.level;
        shibas[shibaSelected].GetChild(0).GetChild(2).gameObject.SetActive(false);
        // The dog's fakeLevel, passed by ref with its class, chooses which front material the slot
        // model gets.
        SetUpMaterials(shibaMaterials.GetMaterialFront(shiba.myClass, ref shiba.fakeLevel), shibaSelected);
        // The pick is stored before UpdateShibasAvailable so it is removed from the available
        // list. A dog replaced in this slot becomes available again.
        shibasSelected[shibaSelected] = shiba;
        UpdateShibasAvailable();
        CheckEnableButton();
    }

    public void SetUpMaterials(Material material, int numShiba)
    {
        foreach (SkinnedMeshRenderer rend in meshRenderers[numShiba])
        {
            rend.material = material;
        }
    }

    void CheckEnableButton()
    {
        int filledSlots = 0;
        foreach (var shiba in shibasSelected)
        {
            if(shiba.myClass != ShibaClasses.Classes.None)
            {
                filledSlots++;
            }
        }
        // For example, when lvls has length 2 the button turns on after two slots hold a class
        // other than None.
        if (filledSlots == lvls.Length)
        {
            protectButton.interactable = true;
        }
        else
            protectButton.interactable = false;
    }

    public void SendShibas()
    {
        StartCoroutine(AnimSendShibas());
    }

    IEnumerator AnimSendShibas()
    {
        foreach (Animator anim in shibaAnimators)
        {
            if (anim.gameObject.activeSelf == true)
            {
                // With integer bounds Random.Range excludes the max, so the pose number is 0, 1 or
                // 2. Only slot models that are still active get posed.
                int randomAnim = Random.Range(0, 3);
                anim.SetTrigger(poseTrigger);
                anim.SetInteger(poseNumber, randomAnim);
            }
        }
        // Both buttons stay off during the three-second pose, so the send cannot fire twice and
        // the panel cannot close mid-send.
        protectButton.interactable = false;
        closeButton.interactable = false;
        uiManager.ToggleTopUI(false);
        yield return new WaitForSeconds(3f);
        uiManager.SendDogsMission(shibasSelected, missionStats.missionID);
        uiManager.ToggleTopUI(true);
    }

    public void Close()
    {
        myAnim.SetTrigger(exitTrigger);
    }

    void FinishClosing()
    {
        // Clears the busy flag that OnEnable set, then restores the bottom bar before the panel
        // deactivates.
        uiManager.isBusy = false;
        uiManager.ToggleBottomUI(true);
        gameObject.SetActive(false);
    }
}
