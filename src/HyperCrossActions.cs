/*
 * Sets up a persistent object that fetches the cross-promotion game list, or signals a cache, and
 * exposes the game name of its assigned interstitial. On Awake it survives scene loads. When no
 * list is held and downloadOnEnable is set, it issues a GET and hands the reply to
 * CrossPromotionState as a success or a failure; otherwise it reports a cache hit after 0.2
 * seconds. Other scripts reach it through the lazily found static instance.
 */
using System.Collections;
using RensaVia.CrossPromotion;
using UnityEngine;
using UnityEngine.Networking;

public class HyperCrossActions : MonoBehaviour
{
    private static HyperCrossActions Instance;
    [SerializeField] private HyperCrossInterstatial _hInsertitial;
    public static HyperCrossActions instance
    {
        get
        {
            if (Instance == null)
            {
                // Found once by scene search and then cached; it stays null if no such object
                // exists.
                Instance = (HyperCrossActions)FindObjectOfType(typeof(HyperCrossActions));
            }

            return Instance;
        }
    }
    public bool downloadOnEnable;

    //Banners to activate
    public GameObject crossPromoBanners;

    //Used to extract game name.
    public string GameName
    {
        get
        {
            if (_hInsertitial != null)
            {
                return _hInsertitial.gameName;
            }
            Debug.LogWarning("CrossInstertitial was not Assigned.");
            // An empty name marks a missing interstitial, and HyperNetActions skips its request
            // when it gets one.
            return "";

        }
    }

    // Use this for initialization
    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        if (CrossPromotionState.games == null && downloadOnEnable)
        {
            Debug.Log(CrossPromotionState.games);
            GetGames();
        }
        else
        {
            // This branch is also taken when the list is null but downloadOnEnable is off.
            StartCoroutine(OnCacheWasFound());
        }
    }

    public void GetGames()
    {
        if (RensaVia.Http.HttpRequestCore.Instance != null)
        {
            RensaVia.Http.HttpRequestCore.Instance.HTTPGET("https://games.example/api/game/", OnGetResponse);
        }
    }

    private void OnGetResponse(UnityWebRequest response)
    {
        // Any non-null error string goes to FailedCall; otherwise the raw body text goes to
        // SuccesfullCall.
        if (response.error != null)
        {
            CrossPromotionState.FailedCall(response.error);
        }
        else
        {
            CrossPromotionState.SuccesfullCall(response.downloadHandler.text);
        }
    }

    private IEnumerator OnCacheWasFound()
    {
        // continue with something after seconds
        yield return new WaitForSeconds(0.2f);
        CrossPromotionState.OnCacheFound();
    }
}
