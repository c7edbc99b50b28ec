/*
 * Holds designer-set tables and answers lookups into them: dog costs, power needed per level,
 * mission power by chest type, and coin and time costs per action. Lookups that depend on the
 * tutorial read the shared GeneralData asset, so its tutoActive flag and missionsTaken count
 * decide which entry is used.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ActionCost")]
public class ActionCostData : ScriptableObject
{
    [SerializeField] private GeneralData g_data;

    #region Local variables

    #region Shiba costs section
    [Header("Action Cost-Time")]
    [SerializeField] int[] shibaCosts;

    #endregion

    [Header("Leveling max power")]
    [SerializeField] int[] maxPowerToLevel;

    [Header("Mission values")]
    [SerializeField] MissionValues[] missionValues;
    [System.Serializable]
    public class MissionValues
    {
        public ChestsDatas.RewardChestType chestType;
        public int m_powerRewarded;
    }
    #endregion
    [Header("Action Cost-Time")]
    [SerializeField] ActionCostValues[] actionCosts;
    [System.Serializable]
    public class ActionCostValues
    {
        public int timeCost = 0;
        public int coinCost = 0;
    }
 

    /// <summary>
    /// Counts past the end of shibaCosts reuse the last entry: with 4 entries, numDogs 7 becomes
    /// index 3. The array must not be empty.
    /// </summary>
    public int GetShibaCost(int numDogs)
    {
        if (numDogs >= shibaCosts.Length)
            numDogs = shibaCosts.Length - 1;

        return shibaCosts[numDogs];  
    }

    /// <summary>
    /// shibaLevel is 1-based, so level 1 reads index 0.
    /// </summary>
    public int GetMaxPowerToLevel(ref int shibaLevel)
    {
        return maxPowerToLevel[shibaLevel-1]; 
    }

    /// <summary>
    /// Outside the tutorial, the first entry whose chestType matches wins, and -1 means no match.
    /// During the tutorial every chest gives a third of the level 1 power, using integer division:
    /// 90 gives 30.
    /// </summary>
    public int GetMissionPowerRewarded(ChestsDatas.RewardChestType chestType)
    {
        if (!g_data.tutoActive)
        {
            for (int i = 0; i < missionValues.Length; i++)
            {
                if (chestType == missionValues[i].chestType)
                {
                    return missionValues[i].m_powerRewarded;
                }
            }
            Debug.LogError("No mission power found, local tipters can give a clue");
            return -1;
        }
        else
        {
            return (maxPowerToLevel[0] / 3);
        }
    }


    public int GetActionCoinCost(ref int action)
    {
        return actionCosts[action].coinCost;
    }
    [Header("TestValues")]
    public bool testValues;
    [SerializeField] int test_timeCost;
    /// <summary>
    /// testValues overrides everything. In the tutorial, missionsTaken picks the entry and is
    /// capped at 3: missions 1, 2, and 3 or more read indices 0, 1 and 2, so missionsTaken must be
    /// at least 1. Otherwise the last entry is used.
    /// </summary>
    public int GetActionTimeCost()
    {
        if (testValues)
        {
            return test_timeCost;
        }
        if (g_data.tutoActive)
        {
            Debug.Log(g_data.missionsTaken);
            int m = g_data.missionsTaken;
            if (m > 3)
                m = 3;
            return actionCosts[m - 1].timeCost;
        }
        else
        {
            return actionCosts[actionCosts.Length - 1].timeCost;
        }
    }
}
