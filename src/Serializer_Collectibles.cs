/*
 * Saves the unlock progress of the collectibles asset to the JSON file path resolved by the
 * reader, and loads it back. A single instance survives scene loads. In Awake it resolves the path
 * and, when serialization is enabled, loads at once. Saving follows the serialize flag: delete
 * events turn it off, and tutorial events set it to the opposite of the tutorial state.
 */
using System.Collections.Generic;
using UnityEngine;

public class Serializer_Collectibles : MonoBehaviour, ISerializer
{

    [Header("Allow the game to save/load data")]
    [SerializeField] private bool serialize = false;
    private string jsonName= "Collectibles.json";
    private string path;

   public static Serializer_Collectibles Instance { get; set; }
    [SerializeField] private CollectiblesList collectibles;
    private Helpers.JsonReader jsonReader;

    [System.Serializable]
    public class CollectiblesSaveData
    {
        public int totalCollectibles;
        public int totalTrophies;
        public List<string> visibleCollectiblesID = new List<string>();

        public string versionString = "0.2";
    }
    private void Awake()
    {
        // The first instance keeps itself; later copies destroy their own GameObject.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
            jsonReader = new Helpers.JsonReader();
            path = jsonReader.GetPersistentPath(ref jsonName);
			print("SavePath: " + path);

			if (serialize)
            {
                Load();
            }
        }
        else if (Instance != this)
            Destroy(this.gameObject);
    }

    /// <summary>
    /// Serializer_General.Instance must already be set when this component is enabled.
    /// </summary>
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
    void ModifySerializer(bool value) {
        serialize = !value;
    }
    void StopSerializer()
    {
        serialize = false;
    }

    /// <summary>
    /// Only the pause transition saves, not the resume.
    /// </summary>
    public void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus && serialize)
            Save();
    }
    public void Save()
    {
        CollectiblesSaveData d = new CollectiblesSaveData();

        d.totalCollectibles = collectibles.totalNumberOfCollectibles;
        d.totalTrophies = collectibles.totalNumberOfTrophies;
        // Only ids and counters are stored; everything else is rebuilt from the assets.
        foreach (Collectible c in collectibles.GetVisibleCollectibles())
        {
            d.visibleCollectiblesID.Add(c.idName);
        }

        jsonReader.WriteToJson<CollectiblesSaveData>(ref path, d);
    }
    public void Load() 
    {
		// If the file does not exist, the assets keep their current state.
		if (jsonReader.FileExist(ref path))
		{
			CollectiblesSaveData d = new CollectiblesSaveData();

			d = jsonReader.ReadFromJson<CollectiblesSaveData>(ref path, d);
			collectibles.totalNumberOfCollectibles = d.totalCollectibles;
			collectibles.totalNumberOfTrophies = d.totalTrophies;
			// Each id is replayed through AddToVisibleCollectibles, so the pools must already hold
			// every saved id. The counters are set first because that method does not change them.
			foreach (string s in d.visibleCollectiblesID)
			{
				collectibles.AddToVisibleCollectibles(s);
			}
		}
    }
}
