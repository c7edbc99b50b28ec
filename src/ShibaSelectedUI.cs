/*
 * Asset that holds a selected shiba, a mission ID and a finished-mission flag.
 */
using UnityEngine;

[CreateAssetMenuAttribute(menuName = "ShibaSelectedUI")]
public class ShibaSelectedUI : ScriptableObject
{
    public ShibaStats shibaSelected;
    public bool finishMission;
    public int idMission;
}
