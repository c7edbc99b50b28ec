/*
 * Holds the state of a once-a-day reward machine as an asset: a use counter, an availability flag
 * and a reset moment. GetReward advances the counter and picks the Normal or Golden entries of
 * rewards, depending on whether the new count is a multiple of goldRewardFrequency. It then marks
 * the machine unavailable and sets the reset to the end of the current day. GashaponTimer polls
 * CheckTimer, which makes the machine available again once that moment passes. Serializer_Gashapon
 * saves and restores these fields.
 */
using UnityEngine;
using System;

[CreateAssetMenu(menuName = "GashaponManager")]
public class Gashapon : ScriptableObject {

    public GashaponRewardData[] rewards;

    [Header("Read Only")]
    public bool gashaponStatus = true;
    private bool waitingForReset = false;
    /// <summary>
    /// With 4, uses 4, 8 and 12 give Golden rewards and every other use gives Normal ones.
    /// </summary>
    private int goldRewardFrequency = 4;
    public int gashaponUses;

    [HideInInspector]
    public DateTime lastTimeUsed;
    [HideInInspector]
    public DateTime resetTime;
    private TimeSpan ts;

    private DateTimeConversionTool conversionTool;

    public int getFrequency() {
        return goldRewardFrequency;
    }

    public ChestData.ChestReward[] GetReward() {
        // The result has two slots, filled in the order matching entries appear in rewards.
        ChestData.ChestReward[] gashaponRewards = new ChestData.ChestReward[2];
        int index = 0;
        gashaponUses = gashaponUses + 1;

        // The tier depends on the already incremented count, so the first call (count 1) takes
        // Normal entries and the fourth takes Golden ones. Entries of the other tier are skipped.
        for (int i = 0; i < rewards.Length; i++) {
            //Noraml Reward
            if (gashaponUses % goldRewardFrequency != 0) {
                if (rewards[i].rewardType == GashaponRewardData.GashaponReward.Normal) {
                    Debug.Log("Reward Type: " + rewards[i].rewardType);
                    gashaponRewards[index] = new ChestData.ChestReward(ref rewards[i].gold, ref rewards[i].diamond, ref rewards[i].collectible, ref rewards[i].trophy, ref rewards[i].tennisCollectible);
                    index++;
                }
            }
            //Gold Gashapon
            else {
                if (GashaponRewardData.GashaponReward.Golden == rewards[i].rewardType) {
                    Debug.Log("Reward Type: " + rewards[i].rewardType);
                    gashaponRewards[index] = new ChestData.ChestReward(ref rewards[i].gold, ref rewards[i].diamond, ref rewards[i].collectible, ref rewards[i].trophy, ref rewards[i].tennisCollectible);
                    index++;
                }
            }
        }

        lastTimeUsed = DateTime.Now;
        // The reset is 23:59:59 on the day of use, so a use at 10:00 becomes available just before
        // midnight, not 24 hours later.
        resetTime = new DateTime(lastTimeUsed.Year, lastTimeUsed.Month, lastTimeUsed.Day, 23, 59, 59);
        Debug.Log("New Gashapon Time: " + resetTime);
        gashaponStatus = false;
        foreach (ChestData.ChestReward reward in gashaponRewards) {
            Debug.Log("Diamond " + reward.p_coins + " Gold " + reward.coins);
        }
        AnalyticsManager.Instance.DispatchAnalyticsGashapon();
        return gashaponRewards;
    }

    public void OnEnable() {
        // conversionTool is created only here, and GetTimeSpan needs it to exist.
        conversionTool = new DateTimeConversionTool();

        DateTime currentTime = DateTime.Now;
        resetTime = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 23, 59, 59);
    }

    public void CheckTimer() {
        if (!gashaponStatus) {
            TimeSpan time = GetTimeSpan();
            // The span is resetTime minus now, so its parts drop to zero or below once the reset
            // moment is reached.
            if (time.Hours <= 0 && time.Minutes <= 0 && time.Seconds <= 0) {
                gashaponStatus = true;
            }
            else {
                gashaponStatus = false;
            }
        }
    }


    /// <summary>
    /// Previews the next four tiers, starting from the next use, as GetReward counts it. With
    /// gashaponUses = 5 it checks 6, 7, 8 and 9, which gives Normal, Normal, Golden, Normal.
    /// </summary>
    public GashaponRewardData.GashaponReward[] Get4Gashapons() {
        int index = gashaponUses + 1;
        GashaponRewardData.GashaponReward[] gashaponRewards = new GashaponRewardData.GashaponReward[4];

        for (int x = 0; x < gashaponRewards.Length; x++) {
            //Noraml Reward
            if (index % goldRewardFrequency != 0) {
                gashaponRewards[x] = GashaponRewardData.GashaponReward.Normal;
            }
            //Gold Gashapon
            else {
                gashaponRewards[x] = GashaponRewardData.GashaponReward.Golden;
            }
            index++;

        }
        return gashaponRewards;
    }

    public TimeSpan GetTimeSpan() {
        DateTime currentTime = DateTime.Now;
        // DiffTwoDates subtracts its first argument from its second, which gives resetTime minus
        // now. The value is positive while the machine is still waiting.
        ts = conversionTool.DiffTwoDates(currentTime, resetTime);
        Debug.Log("ResetTime: " + resetTime);
        return ts;
    }

    public void ResetTimer() {
        gashaponStatus = true;
        // Marks the machine available and moves resetTime forward by the current time of day plus
        // three minutes. At 14:05:30, that adds 14 h 8 min 30 s.
        TimeSpan resetOffset = new TimeSpan(DateTime.Now.Hour, (DateTime.Now.Minute + 3), DateTime.Now.Second);

        resetTime = resetTime.Add(resetOffset);
    }
}

/// <summary>
/// Adds a tier to the inherited reward amounts, so GetReward can filter rewards into Normal or
/// Golden entries.
/// </summary>
[System.Serializable]
public class GashaponRewardData : RewardData {
    public enum GashaponReward {
        Normal,
        Golden
    }
    public GashaponReward rewardType;
}
