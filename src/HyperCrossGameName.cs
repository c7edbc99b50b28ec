/*
 * Writes a game's name into this object's Text whenever Awake runs or the game or text is set;
 * with no game, the text is left alone.
 */
using UnityEngine;
using UnityEngine.UI;
using RensaVia.CrossPromotion;

public class HyperCrossGameName : MonoBehaviour
{
	Text _text;
	public Text text
	{
		get
		{
			if (_text == null) {
				_text = GetComponent<Text>();
			}
			return _text;
		}
		set {
			_text = value;
			Refresh ();
		}
	}



	HyperGame _game;
	public HyperGame game {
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
			text.text = game.name;
		}
	}
}
