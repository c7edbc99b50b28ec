/*
 * Shows a game's social image on the attached UI Image. Awake and the game and image setters all
 * call Refresh, which, once a game is set, logs socialImage and downloads it through SetPicture;
 * SetPicture can instead load a sprite from Resources by path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;
using RensaVia.CrossPromotion;

[RequireComponent(typeof(UnityEngine.UI.Image))]
public class HyperCrossGameBanner : MonoBehaviour
{
	UnityEngine.UI.Image _image;
	public UnityEngine.UI.Image image
	{
		get
		{
			if (_image == null) {
				_image = GetComponent<UnityEngine.UI.Image>();

			}
			return _image;
		}
		set {
			_image = value;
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

	void OnEnable ()
	{
	}


	public void Refresh ()
	{
		if (game != null) {
			SetPicture (game.socialImage,true);
			
			Debug.Log ("Refresh");
			Debug.Log (game.socialImage);
		}
	}


	public void SetPicture (string path,bool isExternal)
	{
		if (!isExternal) {
			Sprite loadedSprite = Resources.Load (path, typeof(Sprite)) as Sprite;
			image.sprite = loadedSprite;
		} else {
			StartCoroutine (DownloadImg (path));
		}



	}

	IEnumerator DownloadImg (string url)
	{
		var texture = new Texture2D(1, 1);
		WWW www = new WWW(url);
		yield return www;
		if (!string.IsNullOrEmpty (www.error))
			yield break;
		www.LoadImageIntoTexture(texture);

		// LoadImageIntoTexture resizes the 1x1 texture, so the sprite covers the whole downloaded
		// image with a centred pivot; on a download error the coroutine has already ended and the
		// old sprite stays.
		Sprite loadedSprite = Sprite.Create(texture, new Rect(0,0,texture.width,texture.height), new Vector2(.5f, .5f));;
		image.sprite = loadedSprite;
	}
}
