/*
 * Saves the active missions to a JSON file on application pause and restores them in Awake, both
 * only while serialize is on. A save-data deletion or an active tutorial turns serialize off
 * through events. It shares its object with MissionsController and fills that controller's list
 * before the controller's Start restarts timers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

using System;
using TMPro;


/// <summary>
/// Ensures the MissionsController that Awake fetches with GetComponent is present on the same
/// object.
/// </summary>
[RequireComponent(typeof(MissionsController))]
public class Serializer_Missions : MonoBehaviour, ISerializer
{
    [System.Serializable]
    public class MissionsSaveData
    {
        /// <summary>
        /// Written with every save; Load does not read it.
        /// </summary>
        public string versionString = "0.1";
        public List<MissionStats> activeMissions = new List<MissionStats>();
    }

    /// <summary>
    /// JsonReader turns this name into the full path during Awake.
    /// </summary>
    string jsonName = "Missions.json";
    string path;

    public static Serializer_Missions Instance { get; set; }
    /// <summary>
    /// Off by default; when it is off, Awake skips loading and pausing skips saving.
    /// </summary>
    [Header("Allow the game to save/load data")]
    [SerializeField] bool serialize = false;


    public MissionsController mController;

    private Helpers.JsonReader jsonReader;



    #region Unity Methods

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);

            jsonReader = new Helpers.JsonReader();
            path = jsonReader.GetPersistentPath(ref jsonName);

            mController = GetComponent<MissionsController>();

            // The OnEnable subscriptions come after this point, so this load uses the inspector
            // value of serialize, not the tutorial flag.
            if (serialize == true)
            {
                Load();
            }
        }
        else if (Instance != null)
        {
            Destroy(gameObject);
        }

    }

    private void OnEnable()
    {
        DeleteSaveData.DeleteData += StopSerializer;

        // Serializer_General.Instance must already exist when this object is enabled.
        Serializer_General.Instance.TutorialActive += ModifySerializer;
    }

    private void OnDisable()
    {
        DeleteSaveData.DeleteData -= StopSerializer;

        Serializer_General.Instance.TutorialActive -= ModifySerializer;
    }

    private void ModifySerializer(bool value)
    {
        //If the tutorial is on -> IsTutorialActive = true -> serialize = false

        serialize = !value;
    }

    /// <summary>
    /// After a deletion, pausing stops writing the missions back until ModifySerializer turns
    /// saving on again.
    /// </summary>
    void StopSerializer()
    {
        serialize = false;
    }


    //Save on pause
    public void OnApplicationPause(bool pauseStatus)
    {
        // Saves only when the game goes into pause, not when it resumes.
        if (pauseStatus)
        {
            if (serialize)
            {
                Save();
            }
        }
    }
    #endregion


    public void Save()
    {
        MissionsSaveData jsonData = new MissionsSaveData();

        // The current mission references are copied into a new save object and written as they
        // stand.
        foreach (MissionStats mission in mController.missionsActive)
        {
            jsonData.activeMissions.Add(mission);
        }

        jsonReader.WriteToJson(ref path, jsonData);
    }

    public void Load()
    {
        if (jsonReader.FileExist(ref path))
        {
            MissionsSaveData jsonData = new MissionsSaveData();
            jsonData = jsonReader.ReadFromJson<MissionsSaveData>(ref path, jsonData);

            // The list is cleared first, so loaded missions replace the defaults instead of being
            // appended.
            mController.missionsActive.Clear();

            foreach (MissionStats mission in jsonData.activeMissions)
            {
                mController.missionsActive.Add(mission);
                // timeStarted is rebuilt from the stored string before MissionsController.Start
                // restarts timers from it.
                mission.ConvertDateTime();
            }
        }
    }
}
