/*
 * Attribute holding integer limits, stored as floats, plus two display flags for a min-max
 * property.
 */
using UnityEngine;

public class MinMaxAttribute : PropertyAttribute
{
    public float MinLimit;
    public float MaxLimit = 1f;
    public bool ShowEditRange;
    public bool ShowDebugValues;

    public MinMaxAttribute(int min, int max)
    {
        MinLimit = min;
        MaxLimit = max;
    }
}
