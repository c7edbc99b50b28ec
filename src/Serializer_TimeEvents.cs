/*
 * Sits beside a TimeEventsManager on the same object and, when its serialize flag is set, builds a
 * persistent path for Gashapon.json at Start and calls Load, then calls Save whenever the app is
 * paused. TimeEventsSaveData describes the gashapon reward flag and its start time, held as a
 * string.
 */
using UnityEngine;


[RequireComponent(typeof(TimeEventsManager))]
public class Serializer_TimeEvents : MonoBehaviour, ISerializer
{
    #region Variables


    [Header("Allow the game to save/load data")]
    [SerializeField] private bool serialize = false;

    #region Paths
    private string jsonName = "Gashapon.json";
    private string path;
    #endregion

    private Helpers.JsonReader jsonReader;
    public static System.Action LoadEnd;

    #endregion

    #region Methods

    private void Start()
    {
            jsonReader = new Helpers.JsonReader();
            path = jsonReader.GetPersistentPath(ref jsonName);
        // Unlike the other serializers, this one sets up its path in Start and has no
        // single-instance check.
        if (serialize) Load();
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

    }
    public void Load()
    {

    }
    #endregion

    #region Structs

    [System.Serializable]
    public class TimeEventsSaveData
    {
        public string versionString = "0.1";
        public bool gashapon_rewardActive;
        public string gashapon_startedTime;
    }
    #endregion
}
