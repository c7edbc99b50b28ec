/*
 * Counts down an ongoing mission once per second, measuring time from its stored start. When it
 * expires it marks the mission ended and reports its id through TimeEventsManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class MissionOngoingTimer : TimerEvents
{
    public MissionStats mission;

    public override IEnumerator Timer()
    {

        yield return new WaitForSeconds(1f);

        bool repeat = true;

        while (repeat)
        {
            // Remaining time is recomputed from the start time on each pass, so no drift builds
            // up: with a maximum of 300 s and 120 s elapsed it is 180. On the final pass it can be
            // negative.
            remainingSeconds = maxTimeSeconds - timeConversionTool.ConvertDiffToSeconds(mission.timeStarted);

            if (timeConversionTool.ConvertDiffToSeconds(mission.timeStarted) >= maxTimeSeconds)
            {
                repeat = false;
                mission.status = MissionStatus.Status.MissionEnded;
                // The loop exits after one more one-second wait.
                TimeEventsManager.Instance.Callback_OngoingMissionEnded?.Invoke(mission.missionID);
            }

            yield return new WaitForSeconds(1f);
        }
    }
}
