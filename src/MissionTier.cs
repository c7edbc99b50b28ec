using UnityEngine;

/// <summary>
/// Asset holding the default mission data for each tier.
/// </summary>
public class MissionTier : ScriptableObject
{
    //Mission Default Datas by Tier
    public MissionStats[] tierMissions;
}
