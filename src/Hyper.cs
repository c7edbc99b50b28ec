/*
 * Exposes manager components assigned in the Inspector through static properties, so any script
 * can reach them without holding its own reference. Each property reads through a single instance
 * that is found lazily in the scene. Start then initializes the audio, ads and IAP managers in
 * that order.
 */
using UnityEngine;

public class Hyper : MonoBehaviour
{
    protected static Hyper _instance;
    protected static Hyper Instance 
    {
        get 
        {
            // Unity overloads == so that a destroyed instance also counts as null, and the scene
            // is searched again on the next access.
            if (_instance == null)
            {
                _instance = FindObjectOfType<Hyper>();
            }
            return _instance;
        }
    }

    #region Public managers
    [SerializeField] private NotificationManager notificationManager;
    /// <summary>
    /// If no Hyper exists in the scene, Instance is null and this access throws.
    /// </summary>
    public static NotificationManager Notifications { get => Instance.notificationManager; }

    [SerializeField] private RateMeManager rateMeManager;
    public static RateMeManager RateMe { get => Instance.rateMeManager; }

    [SerializeField] private ShareManager share;
    public static ShareManager Share { get => Instance.share; }

    [SerializeField] private GameServicesManager gameServices;
    public static GameServicesManager GameServices { get => Instance.gameServices; }

    [SerializeField] private RensaVia.CentrilizedManager.ToolAudioManager audioManager;
    public static RensaVia.CentrilizedManager.ToolAudioManager AudioManager { get => Instance.audioManager; }

    [SerializeField] private RensaVia.CentrilizedManager.ToolAdsManager adsManager;
    public static RensaVia.CentrilizedManager.ToolAdsManager Ads { get => Instance.adsManager; }

    [SerializeField] private RensaVia.CentrilizedManager.PopupNavigationController popUpManager;
    public static RensaVia.CentrilizedManager.PopupNavigationController PopUp { get => Instance.popUpManager; }

    [SerializeField] private RensaVia.CentrilizedManager.ToolIAPManager iapManager;
    public static RensaVia.CentrilizedManager.ToolIAPManager IAP { get => Instance.iapManager; }
    #endregion Public managers

    void Start()
    {
        InitManagers();
    }

    /// <summary>
    /// Only these three managers get Init here; the others are exposed without it.
    /// </summary>
    private void InitManagers() 
    {
        audioManager.Init();
        adsManager.Init();
        iapManager.Init();
    }

}
