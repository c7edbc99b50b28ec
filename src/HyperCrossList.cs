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

	void OnDestroy()
	{
		CrossPromotionState.SuccessGamesEvent -= HandleGames;
	}

	void HandleGames(HyperGame[] games)
	{
		if (games == null) {
			return;
		}
		// Item i shows game i; items past the last game keep what they show.
		for (int i = 0; i < items.Length && i < games.Length; i++) {
			items [i].game = games [i];
		}
	}
}
