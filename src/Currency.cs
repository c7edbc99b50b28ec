/*
 * Holds the player's coin and premium coin balances, with methods to add, spend and check whether
 * an amount is affordable.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Currency")]
public class Currency : ScriptableObject
{
	[Header("ReadOnly - only change value for debbuging ")]
	[SerializeField] private int coins;
	[SerializeField] private int premiumCoins;



	public void AddCoins(int value) {
		coins += value;
	}
	public void AddPremiumCoins(int value) {
		premiumCoins += value;
	}
	/// <summary>
	/// Removal clamps at zero: 30 coins minus 50 leaves 0. Adding does not clamp.
	/// </summary>
	public void RemoveCoins(int value)
	{
		coins -= value;
		if (coins < 0)
			coins = 0;
	}
	public void RemovePremiumCoins(int value)
	{
		premiumCoins -= value;
		if (premiumCoins < 0)
			premiumCoins = 0;
	}
	/// <summary>
	/// An equal balance counts as enough: 50 coins can pay 50.
	/// </summary>
	public bool hasCoinsToSpend(int value) {
		if (coins >= value)
			return true;
		else
			return false;
	}
	public bool HasPremiumCoinsToSpend(int value) {
		if (premiumCoins >= value)
			return true;
		else
			return false;
	}

	public int ReturnCoins()
	{
		return coins;
	}

	public int ReturnPremiumCoins()
	{
		return premiumCoins;
	}

}
