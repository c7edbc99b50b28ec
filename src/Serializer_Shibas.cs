/*
 * Awake makes the first instance the static Instance, gets the save path and, when serialize is
 * on, replaces ShibasManager's dog list with the saved one. Pausing the app writes the list again
 * while serialize is true. DeleteSaveData.DeleteData turns saving off, and Serializer_General's
 * TutorialActive event sets it to the opposite of the tutorial state. Each ShibaStats is saved
 * whole, so its index, level, power, status and prefab path come back as they were.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one instance across scenes. It saves the recruited dogs of ShibasManager to Shibas.json.
/// </summary>
public class Serializer_Shibas : MonoBehaviour, ISerializer
{
    [Header("Allow the game to save/load data")]
    [SerializeField] private bool serialize = false;
    private string jsonName = "Shibas.json";
    private string path;

    public static Serializer_Shibas Instance { get; set; }
    [SerializeField] private ShibasManager shibasManager;
    private Helpers.JsonReader jsonReader;

    [System.Serializable]
    public class ShibasSaveData
    {
        public List<ShibaStats> shibas = new List<ShibaStats>();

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
        ShibasSaveData d = new ShibasSaveData();

        // The save data gets its own list, but that list holds the same ShibaStats objects as the
        // manager, so the file records their values at the moment of writing.
        foreach (ShibaStats s in shibasManager.shibas)
        {
            d.shibas.Add(s);
        }

        jsonReader.WriteToJson(ref path, d);
    }

    public void Load()
    {
        // With no file, the asset keeps its current dogs.
        if (jsonReader.FileExist(ref path))
        {
            ShibasSaveData d = new ShibasSaveData();
            d = jsonReader.ReadFromJson(ref path, d);

            // The loaded dogs replace the list, in the same order, since missions hold them by
            // index.
            shibasManager.shibas.Clear();
            // Example: a file holding dogs with index 0 and 1 gives a list of two in that order,
            // so each saved index still matches its place. A file with an empty list leaves the
            // manager with no dogs.
            foreach (ShibaStats s in d.shibas)
            {
                shibasManager.shibas.Add(s);
            }
        }
    }
}
