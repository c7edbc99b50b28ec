using UnityEngine;

/// <summary>
/// AnalyticsManager reads missionsTaken from this asset for the Missions event.
/// </summary>
[CreateAssetMenu(menuName = "GeneralData")]
public class GeneralData : ScriptableObject {
    //Variable that instructs the game to, during the Tutorial, generate easy missions
    public bool tutoActive = true;
    //General counter for missions;
    public int missionsTaken = 0;
    //Tutorial counter
    public int missionsFinished = 0;
    //Mext two are used only in the Tutorial
    public int pittyChance_Collectible = 0, pittyChance_trophy = 100;
}
