/*
 * Picks chest types and resolves their rewards. The pity counters are stored on the shared
 * GeneralData, so they carry over between calls. During the tutorial, rewards come from tuto_datas
 * indexed by missionsTaken − 1, whatever the chest type. Otherwise a 1–100 roll is compared with
 * the collectible chance and the trophy threshold, which can force one of those outcomes; both
 * counters are then reset or shifted.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Chests/Manager")]
public class ChestsDatas : ScriptableObject
{
    #region Notes
    //PROBABILIDADES: BASICO+COINS = 24  / SILVER+COINS = 64 / GOLD+COINS =128 /
    #endregion
    [SerializeField] private ChestData[] datas;
    [SerializeField] private ChestData[] tuto_datas;

    /// <summary>
    /// The collectible chance rises by 5 after each chest that gives no collectible. The trophy
    /// threshold drops by 1 after each chest without a trophy.
    /// </summary>
    private int pittyChanceIncrease = 5;
    private int pittyChanceIncrease_trophy = 1;

    [SerializeField] private GeneralData g_data;

    public enum RewardChestType {
        None,
        Bronze,
        Silver,
        Golden,
        Platinum,
        Tutorial
    }
    public ChestData.ChestReward[] GetReward(RewardChestType chest)
    {
        if (g_data.tutoActive)
        {
            Debug.Log("Tuto Chest Reward");
            return tuto_datas[g_data.missionsTaken - 1].GetChestReward();
        }
        else {
            for (int i = 0; i < datas.Length; i++)
            {
                if (chest == datas[i].chestType)
                {


                    int r = Random.Range(1, 101);


                    Debug.Log("PittyChanceRand: " + r);


                    // Example: with a collectible chance of 10 and a trophy threshold of 97, r of
                    // 5 forces a collectible, r of 98 forces a trophy, and r of 50 rolls normally.
                    // After the threshold is reset to 100, only r of 100 forces a trophy.
                    if (r <= g_data.pittyChance_Collectible)
                    {
                        ChestData.ChestReward[] chestReward = datas[i].GetChestReward(true, false);

                        g_data.pittyChance_Collectible = 0;
                        g_data.pittyChance_trophy -= pittyChanceIncrease_trophy;
                        return chestReward;
                    }
                    else if (r >= g_data.pittyChance_trophy)
                    {
                        ChestData.ChestReward[] chestReward = datas[i].GetChestReward(false, true);

                        g_data.pittyChance_trophy = 100;
                        g_data.pittyChance_Collectible += pittyChanceIncrease;
                        return chestReward;
                    }
                    else
                    {

                        ChestData.ChestReward[] chestReward = datas[i].GetChestReward();
                        // A normal roll updates the counters from slot 0 in the same way, so a
                        // collectible or trophy that comes up naturally also resets its counter.
                        if (!chestReward[0].collectible)
                        {
                            g_data.pittyChance_Collectible += pittyChanceIncrease;
                        }
                        else
                        {
                            g_data.pittyChance_Collectible = 0;
                        }
                        if (!chestReward[0].trophy)
                        {
                            g_data.pittyChance_trophy -= pittyChanceIncrease_trophy;
                            return chestReward;
                        }
                        else
                        {
                            g_data.pittyChance_trophy = 100;
                            return chestReward;
                        }
                            
                    }
                }
            }
            Debug.LogError("no deberia pasar, no se encontro chest");
            return null;
        }
    }

    public RewardChestType GetRangeChestByLevel(ref int level)
    {

        // Values 24, 64 and 128 out of 0–128 give the second-to-last chest type, whatever the
        // level.
        int rand = Random.Range(0, 129);
        if (rand == 24 || rand == 64 || rand == 128)
        {
            return datas[datas.Length - 2].chestType;

        }
        else
        {
            int min = level - 2;
            if (min < 0)
                min = 0;
            // The upper bound is exclusive: level 3 picks index 1 or 2, and level 1 picks index 0.
            int i = Random.Range(min, level);
            return datas[i].chestType;
        }
      


    }
    public RewardChestType GetTutoChest() {
        return ChestsDatas.RewardChestType.Tutorial;
    }
    public RewardChestType GetRandomChest()
    {
        // Out of 101 possible values, 0–29 give datas[0], 30–65 give datas[1], 66–90 give datas[2]
        // and 91–100 give datas[3].
        int rand = Random.Range(0, 101);

        if (rand >= 0 && rand < 30)
            return datas[0].chestType;
        else if (rand >= 30 && rand < 66)
            return datas[1].chestType;
        else if (rand >= 66 && rand < 91)
            return datas[2].chestType;
        else if (rand >= 91 && rand < 101)
            return datas[3].chestType;

        Debug.LogError("Chest not found");
        return RewardChestType.None;
    }
}
