/*
 * Picks one game from the cross-promotion list and shows its interstitial image once the tutorial
 * is done, sending analytics events. The game setter runs Refresh, which downloads the image and
 * stores the store link under WebLink. TryShowPromo then waits for DownloadImg to set
 * hasBeenLoaded before it turns on the UI. If the download fails, the image saved in PlayerPrefs
 * by the last good download is used instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using RensaVia.CrossPromotion;

public class HyperCrossInterstatial : MonoBehaviour
{

	Image _image;
	public Image image
	{
		get
		{
			if (_image == null) {
				// Read from the background object rather than this one, so background must be
				// assigned before image is first used.
				_image = background.GetComponent<Image>();
			}
			return _image;
		}
		set {
			_image = value;
			Refresh ();
		}
	}

	public float loadingTimeLogo = 2.1f;

	[SerializeField]private GameObject background;
	[SerializeField]private GameObject uiGO;
	/// <summary>
	/// Set by DownloadImg once a sprite is shown, whether downloaded or from PlayerPrefs;
	/// TryShowPromo shows the UI only when it is true.
	/// </summary>
	private bool hasBeenLoaded;
	private bool cancelLoad;

	HyperGame _game;
	public HyperGame game {
		get { return _game; }
		set {
			_game = value;
			Refresh ();
		}
	}
	/// <summary>
	/// True after the image came from PlayerPrefs; while it is set, Refresh neither downloads nor
	/// rewrites WebLink.
	/// </summary>
	private bool usingMemory;
	#region Dependencies

	public string gameName;

	public string tutorialFinishedPlayerPrefsKey;

	#endregion

	#region Dependencies Methods

	private void OnEnable ()
	{
		if (CheckDependencies ()) {
			CrossPromotionState.SuccessGamesEvent += OnGamesAreReady;
		}
	}

	private void OnDisable ()
	{
		if (CheckDependencies ()) {
			CrossPromotionState.SuccessGamesEvent -= OnGamesAreReady;
		}
		SceneManager.sceneLoaded -= OnLevelLoad;

	}

	private void Start ()
	{

	}

	private bool CheckDependencies ()
	{
		bool hasDependencies = true;
	
		if (gameName == "") {
			Debug.LogError ("HyperCrossInterstatial.cs:: Add a Game Name!");
			hasDependencies = false;
		}

		//If there is no tutorial player pref then the cross promotion will not show

		if (tutorialFinishedPlayerPrefsKey == "") {
			Debug.LogError ("HyperCrossInterstatial.cs:: There should be a Tutorial PlayerPref!");
			hasDependencies = false;
		}

		return hasDependencies;
	}

	void OnGamesAreReady (HyperGame[] games_list)
	{
		Debug.Log ("OnGames Ready");
		HyperGame[] aviableGames = games_list;

		if (aviableGames != null) {

			// prio_0 gets games with cross_promotion of 2 or more and prio_1 those above 0, so
			// every prio_0 index is also in prio_1.
			List <int>prio_0 = new List<int>(); 
			List <int>prio_1 = new List<int>();

			for (int i = 0; i < aviableGames.Length; i++) {
				if (aviableGames [i].cross_promotion >= 2) {
					prio_0.Add (i);
				}
				if (aviableGames [i].cross_promotion >0) {
					prio_1.Add (i);
				}
			}

			// Uses the first top-priority game by default, or index 0 when no game has priority 2
			// or more.
			int gameIndex = prio_0.Count > 0 ? prio_0 [0] : 0;
							

			if (prio_0.Count > 0) {
				
				// When the only top-priority game is this game, prio_1 is drawn from until the
				// pick differs, for at most 11 draws; with one prio_1 game, this game stays
				// chosen.
				if (prio_0.Count == 1 && aviableGames [prio_0 [0]].name == gameName) { 
					if (prio_1.Count > 1) { //This condition checks if there is only one and if it is the same than this game and if there are more games with 1 of priority
						int count = 0;
						gameIndex = prio_0 [0];
						while (gameIndex == prio_0 [0]) {
							gameIndex = prio_1 [UnityEngine.Random.Range (0, prio_1.Count)];
							count++;
							if (count > 10) {
								break;
							}
						}
					}
				} else {
					// Otherwise prio_0 is drawn from until the name differs from gameName,
					// stopping after 11 draws, so the last draw may still be this game.
					int count = 0;
					do {
						gameIndex = prio_0 [UnityEngine.Random.Range (0, prio_0.Count)];
						count++;
						if (count > 10) {
							break;
						}
					} while (aviableGames [gameIndex].name == gameName);
				}

			} else if (prio_1.Count > 0) {
				// Same retry over prio_1: count goes 1 to 11, giving 11 draws at most.
				int count = 0;
				do {
					gameIndex = prio_1 [UnityEngine.Random.Range (0, prio_1.Count)];	
					count++;
				} while (count <= 10 && aviableGames [gameIndex].name == gameName);
			}

			game = aviableGames [gameIndex];
		}

		// Runs even when games_list was null, with game unchanged; a key of Skip shows the promo
		// without checking the tutorial flag.
		if (PlayerPrefs.GetInt (tutorialFinishedPlayerPrefsKey) != 0 || tutorialFinishedPlayerPrefsKey=="Skip") { 
			StartCoroutine (TryShowPromo ());
		}
	}

	IEnumerator TryShowPromo ()
	{
		yield return new WaitForSeconds (loadingTimeLogo);

		// Checks every 0.2 s, 51 times or about 10 s in all, and stops early on load or when
		// cancelLoad is set; if nothing loaded, nothing shows.
		for (int tries = 0; !hasBeenLoaded && tries <= 50; tries++) {
			if (cancelLoad) {
				break;
			} 
			yield return new WaitForSeconds(0.2f);
		}

		if (hasBeenLoaded)
		{
			uiGO.SetActive(true);
			ShowCrossPromo (game.name);
		}

	}



	public void ClickBanner (string value)
	{
		ClickCrossPromo (value);
	}



	public void ClickPromo ()
	{
		ClickCrossPromo (game.name);
		Application.OpenURL (PlayerPrefs.GetString ("WebLink"));
	}

	#endregion

	#region Interstatial Game Methods
	public void Refresh ()
	{
		if (game != null && !usingMemory)
		{
			SetPicture (game.intersitial,true);
		
			PlayerPrefs.SetString("WebLink",Application.platform == RuntimePlatform.Android? game.androidLink : game.iOSLink);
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
		// Cleared first so that TryShowPromo waits for this download rather than an earlier
		// success.
		hasBeenLoaded = false;
		var texture = new Texture2D(1, 1);
		WWW www = new WWW(url);
		yield return www;

		if (!string.IsNullOrEmpty (www.error)) {
			Debug.Log ("No internet conection or couldn't download the image");
			// Falls back to the Base64 PNG that the last good download saved; with none saved,
			// hasBeenLoaded stays false and the promo stays hidden.
			if (PlayerPrefs.HasKey ("ImgIntersitial")) {	
				texture.LoadImage (Convert.FromBase64String (PlayerPrefs.GetString ("ImgIntersitial")));
				Sprite loadedSprite = Sprite.Create(texture, new Rect(0,0,texture.width,texture.height), new Vector2(.5f, .5f));
				image.sprite = loadedSprite;
				usingMemory = true;
				hasBeenLoaded = true;
			}
		} else {
			www.LoadImageIntoTexture (texture);
			Sprite loadedSprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (.5f, .5f));
			;
			image.sprite = loadedSprite;
			usingMemory = false;
			hasBeenLoaded = true;
			PlayerPrefs.SetString ("ImgIntersitial", Convert.ToBase64String (texture.EncodeToPNG ()));
		}
	}

	#endregion

	private void OnLevelLoad(Scene scene,LoadSceneMode mode)
	{
		cancelLoad = true;
	}

	#region Analytics Methods

	public static void ShowCrossPromo (string gameName)
	{
		string eventName = "Cross Promo Show";
		var parameters = new Dictionary<string, object> ();
		parameters.Add ("Game Name", gameName);
		Analytics.CustomEvent (eventName, parameters);
	}

	public static void ClickCrossPromo (string gameName)
	{
		string eventName = "Cross Promo Click";
		var parameters = new Dictionary<string, object> ();
		parameters.Add ("Game Name", gameName);
		Analytics.CustomEvent (eventName, parameters);
	}

	#endregion
}
