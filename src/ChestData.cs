/*
 * Rolls the contents of one chest type. GetChestReward returns two rewards. Slot 0 is a forced
 * collectible, a forced trophy, or one of ten configured RewardData entries picked by a 0–100
 * roll. The last slot is a gold-only reward drawn from alwaysGold. Each ChestReward turns min/max
 * Vector2 ranges into concrete amounts when it is built.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "Chests/ChestValues")]
[ExecuteInEditMode]
public class ChestData : ScriptableObject
{

    
	public ChestsDatas.RewardChestType chestType;

	/// <summary>
	/// x and y are the lower and upper bounds of the extra gold, within 0 to 200.
	/// </summary>
	[MinMaxAttribute(0, 200, ShowEditRange = true)]
	public Vector2 alwaysGold;

	/// <summary>
	/// The roll indexes entries 0 to 9, so at least ten entries are needed.
	/// </summary>
	public RewardData[] rewardsData;


	public ChestReward[] GetChestReward(bool collectible = false, bool trophy = false) {
        
		int rewardAmount = 1;
		// Holds rewardAmount rolled rewards, plus one slot at the end for alwaysGold.
		ChestReward[] chestReward = new ChestReward[rewardAmount + 1];
        if (collectible)
        {
            RewardData c = new RewardData();
            c.gold = Vector2.zero;
            c.diamond = Vector2.zero;
            c.collectible = true;
            c.trophy = false;
            c.tennisCollectible = false;
            chestReward[0] = new ChestReward(ref c.gold, ref c.diamond,ref c.collectible, ref c.trophy, ref c.tennisCollectible);
        }   
        else if (trophy)
        {
            RewardData c = new RewardData();
            c.gold = Vector2.zero;
            c.diamond = Vector2.zero;
            c.collectible = false;
            c.trophy = true;
            c.tennisCollectible = false;
            chestReward[0] = new ChestReward(ref c.gold, ref c.diamond, ref c.collectible, ref c.trophy, ref c.tennisCollectible);
        }
        else
        {
            int rand;
            int indexRand = 0;
            for (int i = 0; i < rewardAmount; i++)
            {
                rand = Random.Range(0, 101);

                // Each band of ten values maps to one entry: a roll of 37 selects index 3. A roll
                // of 100 matches no band and keeps indexRand at 0.
                if (rand >= 0 && rand < 10)
                    indexRand = 0;
                else if (rand >= 10 && rand < 20)
                    indexRand = 1;
                else if (rand >= 20 && rand < 30)
                    indexRand = 2;
                else if (rand >= 30 && rand < 40)
                    indexRand = 3;
                else if (rand >= 40 && rand < 50)
                    indexRand = 4;
                else if (rand >= 50 && rand < 60)
                    indexRand = 5;
                else if (rand >= 60 && rand < 70)
                    indexRand = 6;
                else if (rand >= 70 && rand < 80)
                    indexRand = 7;
                else if (rand >= 80 && rand < 90)
                    indexRand = 8;
                else if (rand >= 90 && rand < 100)
                    indexRand = 9;

                Debug.Log("collectible " + rewardsData[indexRand].collectible + " trophy: " + rewardsData[indexRand].trophy);
                chestReward[i] = new ChestReward(ref rewardsData[indexRand].gold, ref rewardsData[indexRand].diamond, ref rewardsData[indexRand].collectible, ref rewardsData[indexRand].trophy, ref rewardsData[indexRand].tennisCollectible);
            }
        }
        chestReward[chestReward.Length - 1] = new ChestReward(ref alwaysGold);

        return chestReward;
	}

	public class ChestReward
	{
		public int coins;
		public int p_coins;
		public bool collectible;
		public bool trophy;
		public bool tennisCollectible;
		/// <summary>
		/// Random.Range on floats includes both ends and the int cast truncates, so a range of (10,
		/// 50) yields whole amounts from 10 to 50.
		/// </summary>
		public ChestReward(ref Vector2 coins, ref Vector2 p_coins, ref bool collectible, ref bool trophy, ref bool tennisCollectible)
		{
			this.coins = (int)Random.Range(coins.x, coins.y);
			this.p_coins = (int)Random.Range(p_coins.x, p_coins.y);
			this.collectible = collectible;
			this.trophy = trophy;
			this.tennisCollectible = tennisCollectible;
		}
		/// <summary>
		/// Gold-only reward with no premium coins or items.
		/// </summary>
		public ChestReward(ref Vector2 gold)
		{
			this.coins = (int)Random.Range(gold.x, gold.y);
			this.p_coins = 0;
			this.collectible = false;
			this.trophy = false;
			this.tennisCollectible = false;
		}

	}
}
