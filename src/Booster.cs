/*
 * Nests the two booster kinds that MissionsController assigns to new missions.
 */
using UnityEngine;

public class Booster
{
    public enum BoosterType
    {
        Gold,
        Video
    }
}
