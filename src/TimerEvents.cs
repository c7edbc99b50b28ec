/*
 * Base for timers: subclasses override the Timer coroutine, and GetRemainingSeconds subtracts the
 * converted time difference from maxTimeSeconds, so 3600 minus 600 gives 3000, going negative once
 * overdue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimerEvents
{
    protected DateTimeConversionTool timeConversionTool = new DateTimeConversionTool();
    public float maxTimeSeconds;
    protected float remainingSeconds;

    public virtual IEnumerator Timer()
    {
        yield return new WaitForEndOfFrame();
    }

    public float GetRemainingSeconds(ref System.DateTime dateTime)
    {
        return maxTimeSeconds - timeConversionTool.ConvertDiffToSeconds(dateTime);
    }

}
