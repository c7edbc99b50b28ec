using System;
using UnityEngine;

/// <summary>
/// Pairs a mission with its timer; the constructor only stores the two values it is given.
/// </summary>
[System.Serializable]
public class MissionActiveData //Each item on this class is a new mission sent that keeps track of time and mission state
{
    #region Variables
    [SerializeField] public MissionActiveTimer timer;
    [SerializeField] public MissionStats mission;

    #endregion

    #region Methods


    public MissionActiveData(MissionStats mission, MissionActiveTimer timer) //constructor for structure
    {

        this.timer = timer;
        this.mission = mission;
    }

    #endregion
}
