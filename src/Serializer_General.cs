/*
 * Saves and loads general progress (missions taken and finished, the tutorial flag and two pity
 * counters) to General.json in the persistent path, as a single instance kept across scenes. Save
 * copies GeneralData into a TutoSaveData and writes it when the app pauses; Load does the reverse
 * at Awake. About a second after loading it raises TutorialActive with the tutorial flag, and this
 * class's own handler turns saving off while the tutorial is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Serializer_General : MonoBehaviour, ISerializer
{
    #region Variables

    [Header("Allow the game to save/load data")][SerializeField] private bool serialize = false;

    #region Paths
    private string jsonName = "General.json";
    private string path;
    #endregion

    [SerializeField] private GeneralData g_data;
    [SerializeField] private ActionCostData actionData;

    private Helpers.JsonReader jsonReader;

    /// <summary>
    /// Subscribers get true while the tutorial runs; ModifySerializer here and in
    /// Serializer_Settings set serialize to the opposite.
    /// </summary>
    public System.Action<bool> TutorialActive;
    #endregion
    public static Serializer_General Instance { get; set; }

    #region Methods

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
            jsonReader = new Helpers.JsonReader();
            path = jsonReader.GetPersistentPath(ref jsonName);
            if (serialize) Load();
        }
        else if(Instance != null)
        {
            Destroy(gameObject);
        }
    }

    private void OnEnable()
    {
        // Deleting save data stops further writes, so a later pause cannot write the in-memory
        // values to disk again.
        DeleteSaveData.DeleteData += StopSerializer;
        TutorialActive += ModifySerializer;
    }

    private void OnDisable()
    {
        DeleteSaveData.DeleteData -= StopSerializer;
        TutorialActive -= ModifySerializer;
    }

    private void ModifySerializer(bool value)
    {
        serialize = !value;
    }

    private void StopSerializer()
    {
        serialize = false;
    }

    public void OnApplicationPause(bool pauseStatus) //Detects when the game is put on hold
    {
        if (pauseStatus)
        {
            if (serialize == true) Save();
        }
    }

    public void Save()
    {
        TutoSaveData _tutoData = new TutoSaveData
        {
            missionsTaken = g_data.missionsTaken,
            tutoActive = g_data.tutoActive,
            missionsFinished = g_data.missionsFinished,
            pittyChance_Collectible = g_data.pittyChance_Collectible,
            pittyChance_trophy = g_data.pittyChance_trophy
        };

        jsonReader.WriteToJson(ref path, _tutoData);
    }
    public void Load()
    {
        if (jsonReader.FileExist(ref path))
        {
            TutoSaveData _tutoData = new TutoSaveData();
            _tutoData = jsonReader.ReadFromJson(ref path, _tutoData);
            g_data.missionsTaken = _tutoData.missionsTaken;
            g_data.tutoActive = _tutoData.tutoActive;
            g_data.missionsFinished = _tutoData.missionsFinished;
            g_data.pittyChance_Collectible = _tutoData.pittyChance_Collectible;
            g_data.pittyChance_trophy = _tutoData.pittyChance_trophy;
        }
        else
        {
            // No save file yet: the tutorial starts on unless actionData.testValues is set.
            if (actionData.testValues == true) g_data.tutoActive = false;
            else g_data.tutoActive = true;
        }
        base.StartCoroutine(CallAction());
    }

    private IEnumerator CallAction()
    {
        // The one-second wait lets OnEnable on this and other objects attach their handlers before
        // the event fires; it is raised whether or not a file existed.
        yield return new WaitForSeconds(1f);
        TutorialActive?.Invoke(g_data.tutoActive);
    }


    #endregion

    #region Structs

    [System.Serializable]
    public class TutoSaveData
    {
        public string versionString = "0.1";
        public int missionsTaken;
        public int missionsFinished;
        public bool tutoActive;
        public int pittyChance_Collectible;
        public int pittyChance_trophy;
    }
    #endregion
}
