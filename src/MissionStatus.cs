/*
 * The four mission states; MissionsController sets OnGoingMission and MissionOngoingTimer sets
 * MissionEnded.
 */
using UnityEngine;

public class MissionStatus
{
    public enum Status
    {
        Inactive,
        Active,
        OnGoingMission,
        MissionEnded
    }
}
