/*
 * Drives the trophy case. It pages across three cases through a scroll snap with left and right
 * paw buttons, shows the unlocked-trophy total, and handles closing. FindCollectible records which
 * case holds a trophy, and the next OnEnable scrolls to that page after half a second.
 * SetupTreasureCase must run before the cases are enabled, because it builds each case's button
 * list and caches the Animator used by Close.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;

public class TreasureScroller : MonoBehaviour
{
    /// <summary>
    /// -1 means there is no pending page. FindCollectible sets it, and ScrollToPage consumes it and
    /// resets it.
    /// </summary>
    int pageToScroll = -1;
    public UIManager uiManager;

    public HorizontalScrollSnap scrollSnap;
    public TrophyCase[] cases;

    Animator myAnim;

    const string closeAnim = "Treasure_Out";


    public bool fromDetail;
    public TextMeshProUGUI[] totalTreasures;
    public int unlockedcollectibles;
    [SerializeField]
    Button leftPaw; [SerializeField]
    Button rightPaw;
    [SerializeField]
    TrophyPop trophypop;
    int currentIndex = 0;

    public void SetupTreasureCase()
    {
        unlockedcollectibles = 0;
        myAnim = GetComponent<Animator>();

        for (int i = 0; i < cases.Length; i++)
        {
            cases[i].SetupCase();
        }
    }
    /// <summary>
    /// The counter is reset on each opening, so the enabled cases recount unlocked trophies from
    /// zero.
    /// </summary>
    void OnEnable()
    {
        unlockedcollectibles = 0;
        currentIndex = 0;

        if (pageToScroll != -1)
        {
            StartCoroutine(ScrollToPage());
        }
    }
    public void UpdateTotalText()
    {
        int maxTrophies = uiManager.collectiblesM.maxNumberOfTrophies;

        foreach (var it in totalTreasures)
        {
            it.text = unlockedcollectibles.ToString() + "/" + maxTrophies.ToString();
        }
    }
    IEnumerator ScrollToPage()
    {
        yield return new WaitForSeconds(0.5f);
        TapNumber(pageToScroll);
        pageToScroll = -1;
    }

    /// <summary>
    /// Page indexes are fixed at 0 to 2, matching the three-page limit in SetPaws.
    /// </summary>
    public void TapNext()
    {
        if (currentIndex < 2)
        {
            currentIndex++;
            scrollSnap.GoToScreen(currentIndex);
        }

        SetPaws();
    }

    public void TapPrev()
    {
        if (currentIndex > 0)
        {
            currentIndex--;
            scrollSnap.GoToScreen(currentIndex);
        }
        SetPaws();
    }

    public void TapNumber(int number)
    {
        currentIndex = number;
        scrollSnap.GoToScreen(number);

        SetPaws();
    }

    public void ChangedDrag()
    {
        currentIndex = scrollSnap.CurrentPage;
        SetPaws();
    }

    void SetPaws()
    {
        if (currentIndex == 0)
        {
            leftPaw.interactable = false;
            rightPaw.interactable = true;
        }
        else if (currentIndex == 2)
        {
            leftPaw.interactable = true;
            rightPaw.interactable = false;
        }
        else
        {
            leftPaw.interactable = true;
            rightPaw.interactable = true;
        }
    }

    /// <summary>
    /// fromDetail chooses whether the top UI or the bottom UI is restored, and it is cleared here
    /// so the next close defaults to the bottom UI.
    /// </summary>
    public void Close()
    {
        if (fromDetail)
        {
            uiManager.ToggleTopUI(false);
            fromDetail = false;
        }
        else
        {
            uiManager.ToggleBottomUI(true);
        }

        uiManager.ToggleTreasureIcon(false);

        myAnim.Play(closeAnim, 0, 0);
    }

    /// <summary>
    /// Releases the UI busy flag and hides the panel. It also advances the tutorial when the
    /// tutorial is at phase 11.
    /// </summary>
    public void Finish()
    {
        uiManager.isBusy = false;
        gameObject.SetActive(false);
        if (uiManager.myTutorial.tutorialPhase == 11)
        {
            uiManager.myTutorial.NextPhase();
        }

    }

    /// <summary>
    /// The page index is the case's position in cases, and the first case holding the collectible
    /// wins. If no case holds it, the pending scroll is cleared and an error is logged.
    /// </summary>
    public void FindCollectible(Collectible collectible)
    {

        for (int i = 0; i < cases.Length; i++)
        {
            if (cases[i].HasCollectible(collectible))
            {
                print("Found Trophy!");
                pageToScroll = i;
                return;
            }
        }

        pageToScroll = -1;
        Debug.LogError("Didn't find trophy in cases");
    }

    public void PlayTrophyCase()
    {
        MusicManager.Instance.PlayTrophyCase();
    }

    public void Update()
    {
        // Escape is ignored while the tutorial object is active.
        if (!uiManager.myTutorial.gameObject.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {

                if (trophypop.gameObject.activeSelf)
                {
                    trophypop.HidePop();
                }
                else
                {
                    Close();
                    uiManager.ForceOpenMenu();
                }
            }
        }
    }
}
