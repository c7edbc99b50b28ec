/*
 * Keeps the list of active missions and turns shibas' mission sends and finishes into list
 * changes, shiba status changes, timers and UI refreshes. Mission ids always equal list positions
 * because every add or remove is followed by renumbering. Timers for ongoing missions are
 * restarted in Start from the list that Serializer_Missions loads in its Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using TMPro;

public class MissionsController : MonoBehaviour
{
    public static MissionsController Instance { get; set; }

    public ActionCostData actionData;

    [Header("ReadOnly")]
    public List<MissionStats> missionsActive = new List<MissionStats>();

    [SerializeField] ShibasManager shibaM;

    [SerializeField] ChestsDatas chestsDatas;
    [SerializeField] GeneralData g_data;

    private bool finishLoading = false;

    void Awake()
    {
        // The first instance becomes Instance and survives scene loads; any later copy destroys
        // its whole object.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        // Start runs after every Awake, so missions loaded from disk are already listed here, and
        // ongoing ones get their timers back.
        for (int i = 0; i < missionsActive.Count; i++)
        {
            missionsActive[i].Init(missionsActive[i].timeStarted);

            if (missionsActive[i].status == MissionStatus.Status.OnGoingMission)
            {
                TimeEventsManager.Instance.SetTimesForOngoingMission(missionsActive[i]);
            }
        }
        UIManager.Instance.UpdateActions();
    }

    /// <summary>
    /// Renumbers each missionID to its list index: removing index 1 from ids 0,1,2 leaves 0,1, and
    /// the old 2 becomes 1.
    /// </summary>
    void UpdateIDs()
    {
        for (int i = 0; i < missionsActive.Count; i++)
        {
            missionsActive[i].missionID = i;
        }
    }

    public void SendShibasToMission(ShibaStats stats, int action)
    {
        MissionStats data = new MissionStats();

        //Check if the first mission of spring has been send to complete the tutorial)
        if (!g_data.tutoActive)
        {
            data.rewardChest = chestsDatas.GetRandomChest();
        }
        else
        {
            // While the tutorial is active, the tutorial chest replaces a random one.
            data.rewardChest = chestsDatas.GetTutoChest();
        }

        data.shibaID = stats.index;
        data.status = MissionStatus.Status.OnGoingMission;
        data.actionID = action;

        // The increment happens before the test, so missions 4, 8, 12 and so on get a Video
        // booster and all others get Gold.
        g_data.missionsTaken++;

        if (g_data.missionsTaken % 4 == 0)
            data.booster = Booster.BoosterType.Video;
        else
            data.booster = Booster.BoosterType.Gold;


        // The start time is the local DateTime.Now; MissionOngoingTimer measures elapsed time from
        // it.
        data.Init(System.DateTime.Now);

        shibaM.ModifyStatus(ref stats.index, ShibaStatus.Status.OnMission);

        // Adding and then renumbering gives data.missionID the last index, which is what the timer
        // call receives, so the timer must start after UpdateIDs.
        missionsActive.Add(data);

        UpdateIDs();


        //Init Timers
        TimeEventsManager.Instance.SendShibaToMission(ref data.missionID);

        UIManager.Instance.UpdateActions();
    }

    public void FinishMission(ref int id, ChestsDatas.RewardChestType chestType)
    {
        // An unknown id yields 10000, and indexing missionsActive with it below throws.
        int index = GetMissionActiveID(ref id);

        shibaM.ModifyStatus(ref missionsActive[index].shibaID, ShibaStatus.Status.Bored);
        // Power is looked up by the chest type passed in, not by the mission's stored rewardChest.
        shibaM.IncreasePowerToShiba(ref missionsActive[index].shibaID, actionData.GetMissionPowerRewarded(chestType));

        // Ends the timer while the removed mission's list position still equals its missionID,
        // before the renumbering.
        TimeEventsManager.Instance.OngoingMissionEnded(index);

        //Update Mission ID
        missionsActive.RemoveAt(index);
        UpdateIDs();

        print("Mission ID: " + index);

        UIManager.Instance.UpdateActions();

        g_data.missionsFinished++;
        AnalyticsManager.Instance.DispatchAnalyticsMissions();
    }




    public int GetPowerGained(ChestsDatas.RewardChestType chestType)
    {
        return actionData.GetMissionPowerRewarded(chestType);
    }

    /// <summary>
    /// Searches linearly by missionID; when nothing matches it logs an error and returns None.
    /// </summary>
    public ChestsDatas.RewardChestType GetMissionReward(ref int missionID)
    {
        for (int i = 0; i < missionsActive.Count; i++)
        {
            if (missionID == missionsActive[i].missionID)
            {
                return missionsActive[i].rewardChest;
            }
        }

        Debug.LogError("No reward found -- ");

        return ChestsDatas.RewardChestType.None;
    }

    /// <summary>
    /// Returns the list position for an id, or 10000 when none matches; since ids equal positions,
    /// a found id returns itself.
    /// </summary>
    public int GetMissionActiveID(ref int id)
    {
        for (int i = 0; i < missionsActive.Count; i++)
        {
            if (id == missionsActive[i].missionID)
            {
                return i;
            }
        }

        return 10000;
    }

    public void UpdateMissionUI()
    {
        UIManager.Instance.UpdateActions();
    }
}
