/*
 * A serializable TimerEvents subclass that carries a MissionStats and adds no logic.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionActiveTimer : TimerEvents
{
    public MissionStats stats;
}
