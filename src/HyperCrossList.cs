using UnityEngine;
using RensaVia.CrossPromotion;

public class HyperCrossList : MonoBehaviour
{
	public HyperCrossGameObject[] items;

	public void Awake()
	{			
		// Subscribed in Awake. OnEnable also reads the current list, which covers games that
		// arrived earlier.
		CrossPromotionState.SuccessGamesEvent += HandleGames;
	}

	void OnEnable()
	{
		HandleGames(CrossPromotionState.games);
	}

	void HandleGames(HyperGame[] games)
	{
		if (games == null) {
			return;
		}
		// Item i shows game i, so games needs at least as many entries as items.
		for (int i = 0; i < items.Length; i++) {
			items [i].game = games [i];
		}
	}
}
