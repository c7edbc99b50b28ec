/*
 * Measures the time from a given moment to the local clock and returns it as a float in the chosen
 * unit. Each method stores its TimeSpan in the shared diff field, which therefore holds only the
 * latest result.
 */
using System;
using UnityEngine;

public class DateTimeConversionTool
{
    private TimeSpan diff;

    /// <summary>
    /// The result is positive when dateTime lies in the past and negative when it lies in the
    /// future.
    /// </summary>
    public float ConvertDiffToSeconds(DateTime dateTime) {
        diff = DateTime.Now - dateTime;
        return (float)diff.TotalSeconds;
    }

    public float ConvertDiffToMinutes(DateTime dateTime) {
        diff = DateTime.Now - dateTime;
        return (float)diff.TotalMinutes;
    }

    public float ConvertDiffToMilli(DateTime dateTime) {
        diff = DateTime.Now - dateTime;
        return (float)diff.TotalMilliseconds;
    }

    public float ConvertDiffToHours(DateTime dateTime) {
        diff = DateTime.Now - dateTime;
        return (float)diff.TotalHours;
    }

    public float ConvertDiffToDays(DateTime dateTime) {
        diff = DateTime.Now - dateTime;
        return (float)diff.TotalDays;
    }

    public TimeSpan DiffTwoDates(DateTime date1, DateTime date2) {
        return diff =  date2 - date1;
    }

    /// <summary>
    /// Returns the largest remaining time among timers of maxTimeSeconds started at the given
    /// dates. For example, with 60 and starts 10 s and 45 s ago, the remaining times are 50 and 15,
    /// so it returns 50. Expired timers and an empty array give 0.
    /// </summary>
    public float LongerDateTime(DateTime[] dates, float maxTimeSeconds) {
        float longerTime = 0;

        for (int i = 0; i < dates.Length; i++) {
            float timeLeft = maxTimeSeconds - ConvertDiffToSeconds(dates[i]);
            if (longerTime < timeLeft) {
                longerTime = timeLeft;
            }
        }
        return longerTime;
    }
}
