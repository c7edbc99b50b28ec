/*
 * Keeps one list of running mission timers and starts each timer's coroutine on this object, which
 * survives scene loads as a single instance. Missions are started either from stored mission stats
 * or by index into MissionsController's active missions, and are looked up or removed by
 * missionID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeEventsManager : MonoBehaviour
{
    [SerializeField] ShibasManager shibasM;
    [SerializeField] ActionCostData actionData;
    [SerializeField] Gashapon gashapon;

    [SerializeField] private List<MissionOngoingTimer> ongoingTimers = new List<MissionOngoingTimer>();
    public static TimeEventsManager Instance { get; set; }

    public Action Callback_DailyRewardActive;
    public Action<int> Callback_OngoingMissionEnded;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else Destroy(gameObject);
    }

    public void GashaponTimer()
    {
       
    }

    /// <summary>
    /// Returns the first timer whose mission has this missionID, or null if none is running.
    /// </summary>
    public MissionOngoingTimer GetMissionTimer(ref int id)
    {
        foreach (var item in ongoingTimers)
        {
            if (item.mission.missionID == id)
            {
                return item;
            }
        }
        return null;
    }

  
    public void OngoingMissionEnded(int id)
    {
        // Walks backwards so RemoveAt does not shift an unvisited timer into the slot just
        // checked; every timer with the id is removed.
        for (int i = ongoingTimers.Count - 1; i >= 0; i--)
        {
            if (id == ongoingTimers[i].mission.missionID)
            {
                ongoingTimers.RemoveAt(i);
            }
        }
    }

    //When a shiba goes to the mission, but before this make sure that the conditions to complete this mission are fullfilled, as well as answering the question
    public void SetTimesForOngoingMission(MissionStats mStat) //Called on Finish Reward
    {
        MissionOngoingTimer timer = new MissionOngoingTimer();
        // Reuses the duration already stored on the mission, unlike SendShibaToMission, which
        // computes a new one.
        timer.maxTimeSeconds = mStat.maxTimeSecondsToComplete;
        timer.mission = mStat; 

        mStat.ConvertDateTimeToString();

        StartCoroutine(timer.Timer());
        ongoingTimers.Add(timer);
    }


    public void SendShibaToMission(ref int id) //Called to actually send shiba
    {
        MissionOngoingTimer timer = new MissionOngoingTimer();
        Debug.Log("Time: " + (MissionsController.Instance.actionData.GetActionTimeCost()));
        timer.maxTimeSeconds = MissionsController.Instance.actionData.GetActionTimeCost();
        // id is an index into missionsActive, not a missionID; the computed time is written back
        // to the mission so it matches the timer.
        MissionsController.Instance.missionsActive[id].maxTimeSecondsToComplete = timer.maxTimeSeconds;
        timer.mission = MissionsController.Instance.missionsActive[id];

        MissionsController.Instance.missionsActive[id].ConvertDateTimeToString();

        StartCoroutine(timer.Timer());
        ongoingTimers.Add(timer);
    }
}
