using System;
using UnityEngine;

/// <summary>
/// State of one mission. timeStarted is rebuilt from dateTimeString after loading.
/// </summary>
[Serializable]
public class MissionStats
{
    //Set a unique id to the specific mission
    public int missionID;

    //Stores Which reward should give to the shiba
    public ChestsDatas.RewardChestType rewardChest;

    //ShibaId - index of the ShiasWithAction into th MyShibas data
    public int shibaID;
    public MissionStatus.Status status;
    public float maxTimeSecondsToComplete;
    public string dateTimeString;
    public DateTime timeStarted;
    public int actionID;

    public Booster.BoosterType booster;

    public void Init(DateTime time)
    {
        timeStarted = time;
    }

    /// <summary>
    /// Parse and ToString both use the invariant culture's format, so the string round-trips
    /// whatever the device's culture. An empty or malformed string throws.
    /// </summary>
    public void ConvertDateTime()
    {
        timeStarted = System.DateTime.Parse(dateTimeString, System.Globalization.CultureInfo.InvariantCulture);
    }

    public void ConvertDateTimeToString()
    {
        dateTimeString = timeStarted.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

}
