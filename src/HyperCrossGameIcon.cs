/*
 * Shows a game's store icon on the attached UI Image, working like the banner view but without
 * logging. Awake and the game and image setters call Refresh, which downloads storeIcon once a
 * game is set. The sprite then spans the whole image with a centred pivot, and a failed download
 * leaves it unchanged.
 */
using UnityEngine;
using System.Collections;
using RensaVia.CrossPromotion;

[RequireComponent(typeof(UnityEngine.UI.Image))]
public class HyperCrossGameIcon : MonoBehaviour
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


	public void Refresh ()
	{
		if (game != null) {
			SetPicture (game.storeIcon,true);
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

		Sprite loadedSprite = Sprite.Create(texture, new Rect(0,0,texture.width,texture.height), new Vector2(.5f, .5f));;
		image.sprite = loadedSprite;
	}
}
