/*
 * Rebuilds the mission carousel each time the panel opens, from the list last given to UpdateList.
 * OnEnable starts a coroutine that waits 0.05 s, removes and destroys every page, then adds a cell
 * for each mission that is neither ongoing nor ended. Close fires the exit trigger. Finish hides
 * the panel and, unless Close was given false, frees the manager and shows the bottom bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;

public class MissionListUI : MonoBehaviour
{
    public UIManager uiManager;
    public GameObject missionPrefab;
    public Transform missionParent;
    public HorizontalScrollSnap scrollSnap;

    Animator myAnim;
    List<MissionStats> mStats;
    const string exitTrigger = "Exit";

    bool updateUI;

    void Awake()
    {
        myAnim = GetComponent<Animator>();
    }

    public void UpdateList(List<MissionStats> missionStats)
    {
        mStats = missionStats;
    }

    void OnEnable()
    {
        // Reset on every open so that an earlier Close(false) does not carry over.
        updateUI = true;
        StartCoroutine(FillMissionList());
    }

    IEnumerator FillMissionList()
    {
        yield return new WaitForSeconds(0.05f);

        GameObject[] _screens;
        scrollSnap.RemoveAllChildren(out _screens);

        foreach (GameObject item in _screens)
        {
            Destroy(item);
        }
        // mStats must already be set by UpdateList, and the index i is kept so AddCell reads the
        // same mission.
        for (int i = 0; i < mStats.Count; i++)
        {
            if(mStats[i].status != MissionStatus.Status.OnGoingMission && mStats[i].status != MissionStatus.Status.MissionEnded)
            {
                AddCell(i);
            }
        }
        // Turning the scroll snap off and on runs its disable and enable callbacks again with the
        // new pages in place.
        scrollSnap.gameObject.SetActive(false);
        scrollSnap.gameObject.SetActive(true);
    }

    void AddCell(int i)
    {
        GameObject cell = Instantiate(missionPrefab);
        cell.GetComponent<MissionCell>().SetupInfo(mStats[i], uiManager, scrollSnap);
        scrollSnap.AddChild(cell);
        // The scale is reset after AddChild so the cell keeps unit scale under its new parent.
        cell.transform.localScale = Vector3.one;
    }

    public void Close(bool update = true)
    {
        updateUI = update;
        myAnim.SetTrigger(exitTrigger);
    }

    void Finish()
    {
        gameObject.SetActive(false);
        if (updateUI)
        {
            uiManager.isBusy = false;
            uiManager.ToggleBottomUI(true);
        }
    }
}
