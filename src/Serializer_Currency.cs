/*
 * Awake makes the first instance the static Instance, gets the save path from Helpers.JsonReader
 * and, when serialize is on, loads the saved balances into the Currency asset at once. After that,
 * balances are written only when the app pauses while serialize is true. DeleteSaveData.DeleteData
 * turns saving off, and Serializer_General's TutorialActive event sets it to the opposite of the
 * tutorial state. Save and Load depend on the path and reader that Awake sets.
 */
using UnityEngine;

/// <summary>
/// Keeps one instance across scenes. It saves the coins and diamonds of Currency to Currency.json.
/// </summary>
public class Serializer_Currency : MonoBehaviour, ISerializer
{
    [Header("Allow the game to save/load data")]
    [SerializeField] private bool serialize = false;
    private string jsonName = "Currency.json";
    private string path;

    public static Serializer_Currency Instance { get; set; }
    [SerializeField] private Currency currency;
    private Helpers.JsonReader jsonReader;

    [System.Serializable]
    public class CurrencySaveData
    {
        public int coins;
        public int premiumCoins;

        public string versionString = "0.1";
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
            jsonReader = new Helpers.JsonReader();
            path = jsonReader.GetPersistentPath(ref jsonName);
            // serialize still holds the Inspector value here, because neither event has fired yet;
            // when it is false the asset keeps its current balances.
            if (serialize)
            {
                Load();
            }
        }
        else if (Instance != this)
            Destroy(this.gameObject);
    }

    private void OnEnable()
    {
        DeleteSaveData.DeleteData += StopSerializer;
        Serializer_General.Instance.TutorialActive += ModifySerializer;
    }
    private void OnDisable()
    {
        DeleteSaveData.DeleteData -= StopSerializer;
        Serializer_General.Instance.TutorialActive -= ModifySerializer;
    }

    void ModifySerializer(bool value)
    {
        // Example: TutorialActive(true) makes serialize false, so pauses during the tutorial write
        // nothing; TutorialActive(false) turns saving on, even after StopSerializer or an
        // Inspector value of false.
        serialize = !value;
    }

    void StopSerializer()
    {
        serialize = false;
    }

    public void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus && serialize)
            Save();
    }

    public void Save()
    {
        CurrencySaveData d = new CurrencySaveData();

        d.coins = currency.ReturnCoins();
        d.premiumCoins = currency.ReturnPremiumCoins();

        jsonReader.WriteToJson(ref path, d);
    }

    public void Load()
    {
        // With no file, the asset keeps its current balances.
        if (jsonReader.FileExist(ref path))
        {
            CurrencySaveData d = new CurrencySaveData();
            d = jsonReader.ReadFromJson(ref path, d);

            // Currency has no setter: emptying a balance and adding the saved amount sets it.
            currency.RemoveCoins(currency.ReturnCoins());
            // Example: with 50 coins held and 120 saved, the removal leaves 0 and this adds 120.
            currency.AddCoins(d.coins);
            currency.RemovePremiumCoins(currency.ReturnPremiumCoins());
            currency.AddPremiumCoins(d.premiumCoins);
        }
    }
}
