/*
 * One configurable chest outcome: gold and premium ranges as min/max pairs, plus flags for item
 * rewards.
 */
using UnityEngine;


[System.Serializable]
public class RewardData
{
    public enum RewardType
    {
        Collectible,
        Gold,
        Diamond,
        Gashaphon,
        Trophy
    }



    public RewardType type;
    [MinMaxAttribute(0, 500, ShowEditRange = true)]
    public Vector2 gold;
    [MinMaxAttribute(0, 10, ShowEditRange = true)]
    public Vector2 diamond;
    public bool collectible;
    public bool trophy;
    public bool tennisCollectible;
}
