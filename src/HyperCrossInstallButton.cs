/*
 * Makes the attached Button open a game's store page. Refresh runs from Awake and from both
 * setters, clearing the click listeners before adding one, so repeated refreshes leave a single
 * listener. InstallGame opens androidLink on Android and iOSLink on every other platform.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using RensaVia.CrossPromotion;

[RequireComponent (typeof (Button))]
public class HyperCrossInstallButton : MonoBehaviour
{

	Button _button;
	public Button button
	{
		get
		{
			if (_button == null) {
				_button = GetComponent<Button>();
			}
			return _button;
		}
		set {
			_button = value;
			Refresh ();
		}
	}



	HyperGame _game;
	public HyperGame game
	{
		get { return _game; }
		set {
			_game = value;
			Refresh ();
		}
	}

	void Awake(){
		Refresh ();
	}
	public void Refresh ()
	{
		if (game != null) {
			button.onClick.RemoveAllListeners ();
			button.onClick.AddListener (() => {

				InstallGame ();

			});
		}
	}

	public void InstallGame()
	{
		Application.OpenURL (Application.platform == RuntimePlatform.Android ? game.androidLink : game.iOSLink);

	}





}
