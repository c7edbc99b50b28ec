/*
 * Fills three cross-promotion banners with other games from the CrossPromotionState list and
 * reports banner clicks to Unity Analytics. It fills them from the current list on enable and
 * again whenever the success event fires, and unsubscribes on destroy. Slot 0 gets the first
 * listed game unless that is this game; slots 1 and 2 get random picks that avoid slot 0's index,
 * this game and each other. Each pick starts an image download into the slot's Image and records
 * the game's name for click reporting.
 */
using System.Collections;
using System.Collections.Generic;
using RensaVia.CrossPromotion;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class HyperCrossPromo : MonoBehaviour
{
    /// <summary>
    /// Holds the names shown in banner slots 0 to 2, indexed by the value that ClickBannerPromo
    /// receives.
    /// </summary>
    private string[] gameNames = new string[3];
    public GameObject[] banners;
    public string gameName;

    public void Awake()
    {
        CrossPromotionState.SuccessGamesEvent += HandleGames;
    }

    private void OnEnable()
    {
        if (gameName == "")
            Debug.LogError("HyperCrossInterstatial.cs:: Add a Game Name!");

        HandleGames(CrossPromotionState.games);
    }

    private void OnDestroy()
    {
        CrossPromotionState.SuccessGamesEvent -= HandleGames;
    }

    //Set Two Games and One Random.
    private void HandleGames(HyperGame[] games)
    {
        if (games == null) return;

        //1. Iterate on game with the highest propability to apear
        int randInt = UnityEngine.Random.Range(1, games.Length);

        if (games[0].name != gameName)
        {
            SetGame(0, games[0]);
            randInt = 0;
        }
        else
        {
            SetGame(0, games[randInt]);
        }

        //2. Iterate on all games and select the other 2 banner.S
        HyperGame[] _games = GetTwoRandomGames(randInt, 1, games.Length, games);
        SetGame(1, _games[0]);
        SetGame(2, _games[1]);
    }

    /// <summary>
    /// For each of the two slots, draws indices in [minItt, maxItt) until one is not cantUse, not
    /// this game and, for the second slot, not the first pick. For example, with five games and
    /// slot 0 at index 3, both slots draw from 1 to 4 and redraw on 3.
    /// </summary>
    private HyperGame[] GetTwoRandomGames(int cantUse, int minItt, int maxItt, HyperGame[] games)
    {
        HyperGame[] returnGames = new HyperGame[2];
        for (int i = 0; i < 2; i++)
        {
            int _itt = cantUse;
            int count = 0;
            while (_itt == cantUse)
            {
                _itt = UnityEngine.Random.Range(minItt, maxItt);
                // After 11 picks the last one stands, as with too few other games none may fit.
                if (++count > 10)
                {
                    returnGames[i] = games[_itt];
                    break;
                }
                else if (games[_itt].name == gameName)
                {
                    // The loop runs while _itt equals cantUse, so resetting it to cantUse forces
                    // another draw.
                    _itt = cantUse;
                }
                else if (i > 0 && returnGames[0] == games[_itt])
                {
                    _itt = cantUse;
                }
                else
                {
                    returnGames[i] = games[_itt];
                }
            }
        }

        return returnGames;
    }

    private void SetGame(int bannerItt, HyperGame game)
    {
        StartCoroutine(DownloadAndSetImg(banners[bannerItt].GetComponent<Image>(), game.crossPromo));
        gameNames[bannerItt] = game.name;
    }

    private IEnumerator DownloadAndSetImg(Image image, string url)
    {
        Debug.Log(url);
        // A 1x1 placeholder; LoadImageIntoTexture resizes it to the downloaded image.
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(url);
        yield return www;
        // On a failed download the Image is left unchanged.
        if (!string.IsNullOrEmpty(www.error))
            yield break;

        www.LoadImageIntoTexture(texture);

        // Uses the full texture rect with the pivot at the centre.
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        image.sprite = sprite;
        image.enabled = true;
    }

    //Called by all Elements;
    public void ClickBannerPromo(int value)
    {
        // value must be a slot index from 0 to 2 into gameNames.
        string eventName = "Banner Promo Click";

        Dictionary<string, object> dataNV = new Dictionary<string, object>();

        dataNV.Add("Game Name", gameNames[value]);

        Analytics.CustomEvent(eventName, dataNV);
    }
}
