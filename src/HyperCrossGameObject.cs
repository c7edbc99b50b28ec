/*
 * Groups the icon, name and install-button views of one game. Setting game, null included, passes
 * it on to each of these views that is assigned.
 */
using UnityEngine;
using RensaVia.CrossPromotion;

public class HyperCrossGameObject : MonoBehaviour
{
	HyperGame _game;
	public HyperGame game {
		get { return _game; }
		set {
			_game = value;
			Refresh ();
		}
	}

	public HyperCrossGameIcon storeIcon;
	public HyperCrossGameName gameName;
	public HyperCrossInstallButton installButton;

	public  void Refresh ()
	{
		if (storeIcon != null) {
			storeIcon.game = game;
		}
		if (gameName != null) {
			gameName.game = game;
		}
		if (installButton != null) {
			installButton.game = game;
		}
	}
}
