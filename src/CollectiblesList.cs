/*
 * Tracks which collectibles, trophies and tennis balls are unlocked by moving assets from hidden
 * pools into visibleCollectibles. ClearList refills the pools from the configured collectibles,
 * the trophies and the tennis container's full list, and zeroes the counters. The Obtain methods
 * then draw from those pools, and AddToVisibleCollectibles replays a saved unlock by id. These
 * lists live on ScriptableObject assets, so each change reaches every holder of the same asset,
 * including the tennis container's own hidden list.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Collectibles/Manager")]

public class CollectiblesList : ScriptableObject
{
	[SerializeField] List<Collectible> collectibles = new List<Collectible>();
	[SerializeField] List<Collectible> trophies = new List<Collectible>();
	[SerializeField] Collectible tennisCollectible;

	/// <summary>
	/// These lists and the counters below are filled by ClearList and changed by the Obtain and Add
	/// methods.
	/// </summary>
	[Header("Read only")]
	[SerializeField] List<Collectible> editTrophies = new List<Collectible>();
	[SerializeField] List<Collectible> hiddenCollectibles = new List<Collectible>();
	[SerializeField] List<Collectible> visibleCollectibles = new List<Collectible>();
	[HideInInspector] public int maxNumberOfTrophies;
	[HideInInspector] public int totalNumberOfTrophies;
	[HideInInspector] public int totalNumberOfCollectibles;
	public List<Collectible> GetCollectiblesList()
	{
		return collectibles;
	}
	public List<Collectible> GetVisibleCollectibles()
	{
		return visibleCollectibles;
	}
	public List<Collectible> GetHiddenCollectibles()
	{
		return hiddenCollectibles;
	}


	/// <summary>
	/// Searches all three pools, and the last match wins. The id must be in one of them, because
	/// itemFound is used without a null check. The item leaves only the first pool it is found in,
	/// and no counters change, so callers restore the counters separately.
	/// </summary>
	public void AddToVisibleCollectibles(string id)
	{
		Collectible itemFound = null;
		foreach (Collectible c in hiddenCollectibles)
		{
			if (c.idName == id)
				itemFound = c;
		}
		foreach (Collectible c in editTrophies)
		{
			if (c.idName == id)
				itemFound = c;
		}
		foreach (Collectible c in tennisCollectible.s_collectiblesHidden)
		{
			if (c.idName == id)
				itemFound = c;
		}
		itemFound.Init();
		visibleCollectibles.Add(itemFound);
		if (hiddenCollectibles.Contains(itemFound))
			hiddenCollectibles.Remove(itemFound);
		else if (editTrophies.Contains(itemFound))
			editTrophies.Remove(itemFound);
		else if (tennisCollectible.s_collectiblesHidden.Contains(itemFound))
			tennisCollectible.s_collectiblesHidden.Remove(itemFound);
	}

	/// <summary>
	/// Takes the next tennis ball in list order and counts it as a collectible. Returns null when
	/// none remain.
	/// </summary>
	public Collectible ObtainTennisCollectible()
	{
		if (tennisCollectible.s_collectiblesHidden.Count > 0)
		{
			Collectible tennisBall = tennisCollectible.GetSequenceCollectible();
			if (tennisBall != null)

			{
				visibleCollectibles.Add(tennisBall);
				tennisBall.Init();
				totalNumberOfCollectibles++;
				return tennisBall;
			}
		}

		Debug.LogError("Se acabaron los collecionables de tennis que hacemos ");
		return null;

	}
	public Collectible ObtainRandCollectible()
	{
		if (hiddenCollectibles.Count > 0)
		{
			totalNumberOfCollectibles++;
			
			Debug.Log("Total number of collectibles: " + totalNumberOfCollectibles);
			AnalyticsManager.Instance.DispatchAnalyticsCollectibles();
			AnalyticsManager.Instance.DispatchAnalyticsNewCollectible();

			// The counter is already incremented, so the first four unlocks take
			// hiddenCollectibles in authored order and later ones are random.
			if (totalNumberOfCollectibles < 5 )
			{
				Collectible c = hiddenCollectibles[0];
				visibleCollectibles.Add(c);
				hiddenCollectibles.Remove(c);
				c.Init();
				return c;
			}
			Collectible randCollectible = GetRandCollectible();
			visibleCollectibles.Add(randCollectible);
			hiddenCollectibles.Remove(randCollectible);
			randCollectible.Init();
			return randCollectible;
		}
		else

			Debug.LogError("Se acabaron los collecionables que hacemos ");
			return null;
	}

	/// <summary>
	/// Unlocks the first remaining trophy of the class and counts it. Returns null if that class
	/// has none left.
	/// </summary>
	public Collectible ObtainTrophy(ShibaClasses.Classes shibaClass) {

		for (int i = 0; i < editTrophies.Count; i++)
		{
			if (shibaClass == editTrophies[i].shibaClass)
			{
				Collectible trophy = editTrophies[i];
				visibleCollectibles.Add(trophy);
				editTrophies.Remove(trophy);
				trophy.Init();
				totalNumberOfTrophies++;	
				Debug.Log("Total number of trophies: " + totalNumberOfTrophies);
				AnalyticsManager.Instance.DispatchAnalyticsTrophies();
				AnalyticsManager.Instance.DispatchAnalyticsNewTrophy();
				return trophy;
			}
		}

		Debug.LogError("Unique collectible not found");
		return null;
	}

	/// <summary>
	/// Unlike ObtainRandCollectible, this does not call Init, increment the counter or send
	/// analytics.
	/// </summary>
	public Collectible UnlockNewCollectible() {
		if (hiddenCollectibles.Count > 0)
		{
			Collectible c = hiddenCollectibles[0];
			visibleCollectibles.Add(c);
			hiddenCollectibles.Remove(c);
			return c;
		}
		else
		   return null;
	}
	/// <summary>
	/// Filters the full authored trophy list, so trophies already unlocked are included.
	/// </summary>
	public List<Collectible> GetTrophies(ShibaClasses.Classes shibaClass)
	{
		List<Collectible> classTrophies = new List<Collectible>();
		

		foreach (Collectible c in trophies)
		{
			if (c.shibaClass == shibaClass)
				classTrophies.Add(c);	
		}

		return classTrophies;
	}

	public bool HasCollectible() {
		if (hiddenCollectibles.Count > 0)
		{
			return true;
		}
		else
			return false;
	}

	public bool HasCollectibleTennis()
	{
		if (tennisCollectible.s_collectiblesHidden.Count > 0)
		{
			return true;
		}
		else
			return false;
	}

	/// <summary>
	/// True when at least one trophy of the class is still locked.
	/// </summary>
	public bool HasTrophy(ShibaClasses.Classes shibaclass) {
		int n = 0;
		foreach (Collectible c in editTrophies)
		{
			if (c.shibaClass == shibaclass)
				n++;
		}
		if (n == 0)
			return false;
		else 
			return true;
	}

	/// <summary>
	/// Returns the container's live list, not a copy, or null when the list is empty.
	/// </summary>
	public List<Collectible> GetHiddenTennisBalls()
	{
		if(tennisCollectible.s_collectiblesHidden.Count >0)
		return tennisCollectible.s_collectiblesHidden;

		else return null;
	}

	

	private Collectible GetRandCollectible()
	{
		// The integer Range excludes its upper bound, so every index is valid while the list is
		// not empty.
		int rand = Random.Range(0, hiddenCollectibles.Count);
		return hiddenCollectibles[rand];
	}


	/// <summary>
	/// Empties the visible list before refilling the pools, so calling this resets all progress
	/// held by this asset.
	/// </summary>
	void ClearList() {
		hiddenCollectibles.Clear();
		visibleCollectibles.Clear();
		editTrophies.Clear();
		tennisCollectible.s_collectiblesHidden.Clear();
		foreach (Collectible c in collectibles)
		{
			hiddenCollectibles.Add(c);
		}
		
		foreach (Collectible c in trophies)
		{
			editTrophies.Add(c);
		}
		foreach (Collectible c in tennisCollectible.s_collectiblesTennis)
		{
			tennisCollectible.s_collectiblesHidden.Add(c);
		}
		totalNumberOfCollectibles = 0;
		totalNumberOfTrophies = 0;
		maxNumberOfTrophies = trophies.Count;

		
	}

	

	private void OnEnable()
	{
	}
}
