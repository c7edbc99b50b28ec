/*
 * Keeps named dates in a static dictionary and mirrors it into PlayerPrefs. Each entry is stored
 * twice: an index key "SavedTime_Key_<n>" holds the entry's name, and a pref under that name holds
 * the date as invariant-culture text. LoadDateData walks the index keys from 0 up to the first gap
 * and rebuilds the dictionary. UpdateDatePair loads on first use, sets the entry and rewrites
 * every index through SaveDates, while GetDate loads lazily on the DataLoaded flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class DateEvents
{
    /// <summary>
    /// Maps each name to its date; it is null until LoadDateData runs.
    /// </summary>
    public static Dictionary<string, DateTime> dates;
    public static bool DataLoaded;
    public static string DateToString(DateTime iDate)
    {
        return iDate.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static DateTime StringToDate(string iDate)
    {
        // Text with no offset, which is what DateToString writes, comes back with Kind set to
        // Local.
        return DateTime.Parse(iDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal);
    }

    /// <summary>
    /// Adding and overwriting both persist at once, so each call rewrites the index prefs for all
    /// entries.
    /// </summary>
    public static void UpdateDatePair(string Key, DateTime date)
    {
        if (dates == null)
        {
            LoadDateData();
        }
        if (!dates.ContainsKey(Key))
        {
            dates.Add(Key, date);

        }
        else
        {
            dates[Key] = date;
        }
        SaveDates();
    }

    /// <summary>
    /// Keeps the first date seen for a name, so a later index entry with the same name is ignored
    /// during loading.
    /// </summary>
    private static void AddDatePair(string Key, string dateString)
    {
        if (!dates.ContainsKey(Key))
        {
            dates.Add(Key, StringToDate(dateString));

        }
    }

    public static DateTime GetDate(string Key)
    {
        if (!DataLoaded)
        {
            LoadDateData();
        }

        if (dates.ContainsKey(Key))
        {
            return dates[Key];
        }
        else
        {
            // An unknown name gives MinValue rather than throwing, so callers can compare against
            // it.
            return DateTime.MinValue;
        }
    }

    private static void SaveDates()
    {
        // Indices are reassigned from 0 in dictionary enumeration order on each save, so an
        // entry's index can change between saves.
        int curr = 0;
        foreach (KeyValuePair<string, DateTime> pair in dates)
        {
            PlayerPrefs.SetString("SavedTime_Key_" + curr, pair.Key);
            PlayerPrefs.SetString(pair.Key, DateToString(pair.Value));
            curr++;
        }
        // If the previous save held one more entry, its last index is left at curr; deleting it
        // stops LoadDateData there. For example, with three saved before and two now, indices 0
        // and 1 are rewritten and index 2 is removed.
        if (PlayerPrefs.HasKey("SavedTime_Key_" + curr))
        {
            // The index past the last one written may still name a key that was just saved again.
            string staleKey = PlayerPrefs.GetString("SavedTime_Key_" + curr);
            if (!dates.ContainsKey(staleKey))
                PlayerPrefs.DeleteKey(staleKey);
            PlayerPrefs.DeleteKey("SavedTime_Key_" + curr);
        }
    }

    public static void LoadDateData()
    {
        bool done = false;
        int i = 0;
        dates = new Dictionary<string, DateTime>();
        // Stops at the first missing index, so indices must run contiguously from 0. An index
        // whose named pref is missing is skipped, but the walk continues.
        while (!done)
        {
            if (PlayerPrefs.HasKey("SavedTime_Key_" + i))
            {
                if (PlayerPrefs.HasKey(PlayerPrefs.GetString("SavedTime_Key_" + i)))
                {
                    AddDatePair(PlayerPrefs.GetString("SavedTime_Key_" + i), PlayerPrefs.GetString(PlayerPrefs.GetString("SavedTime_Key_" + i)));

                }

                i++;

            }
            else
            {

                break;
            }
        }

        DataLoaded = true;
    }
}
