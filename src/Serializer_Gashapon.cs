/*
 * Saves the Gashapon asset's use counter, timestamps and status to a JSON file and restores them
 * at startup. The first instance sets the static exist flag, survives scene loads and loads the
 * file if serialize is on; later copies destroy themselves. Saving happens when the application
 * pauses. DeleteData switches saving off, and the tutorial event toggles it.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class Serializer_Gashapon : MonoBehaviour, ISerializer {

    [SerializeField]
    [Header("Allow the game to save/load data")]
    private bool serialize = false;

    private string path;
    private string jsonName = "Gashapon.json";

    [SerializeField]
    private Gashapon gashapon;

    private Helpers.JsonReader jsonReader;

    public static bool exist;

    public Button gashaponButton;

    void Awake() {
        if (!exist) {
            exist = true;
            DontDestroyOnLoad(this.gameObject);
            jsonReader = new Helpers.JsonReader();
            path = jsonReader.GetPersistentPath(ref jsonName);
            if (serialize) {
                Load();
            }
        }
        else {
            Destroy(this.gameObject);
        }
    }



    private void OnEnable() {
        DeleteSaveData.DeleteData += StopSerializer;
        // Serializer_General.Instance must already exist when this object is enabled, because the
        // subscription dereferences it.
        Serializer_General.Instance.TutorialActive += ModifySerializer;
    }

    private void OnDisable() {
        DeleteSaveData.DeleteData -= StopSerializer;
        Serializer_General.Instance.TutorialActive -= ModifySerializer;
    }

    private void ModifySerializer(bool value) {
        // Saving is off while the tutorial is active and comes back on when the tutorial ends.
        this.serialize = !value;
    }

    private void StopSerializer() {
        serialize = false;
    }

    public void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus) {
            if (serialize) {
                Save();
            }
        }
    }

    public void GashaponTest() {
        gashapon.GetReward();
    }

    public void Save() {
        GashaponSaveData gashaponData = new GashaponSaveData();

        gashaponData.numberOfUses = gashapon.gashaponUses;
        // Dates are written as invariant-culture strings and parsed the same way in Load, so the
        // file reads back the same on any device locale.
        gashaponData.lastTimeUsed = gashapon.lastTimeUsed.ToString(CultureInfo.InvariantCulture);
        gashaponData.resetTime = gashapon.resetTime.ToString(CultureInfo.InvariantCulture);
        gashaponData.gashaponStatus = gashapon.gashaponStatus;

        jsonReader.WriteToJson<GashaponSaveData>(ref path, gashaponData);
    }

    public void Load() {
        if (jsonReader.FileExist(ref path)) {

            GashaponSaveData gashaponData = new GashaponSaveData();
            gashaponData = jsonReader.ReadFromJson<GashaponSaveData>(ref path, gashaponData);

            gashapon.gashaponUses = gashaponData.numberOfUses;
            gashapon.lastTimeUsed = DateTime.Parse(gashaponData.lastTimeUsed, CultureInfo.InvariantCulture);
            gashapon.resetTime = DateTime.Parse(gashaponData.resetTime, CultureInfo.InvariantCulture);
            gashapon.gashaponStatus = gashaponData.gashaponStatus;

            // A machine restored as unavailable is checked at once, so a reset moment that passed
            // while the app was closed makes it available on load.
            if (!gashapon.gashaponStatus) {
                gashapon.CheckTimer();
            }
        }
    }



    [System.Serializable]
    public class GashaponSaveData {
        public int numberOfUses = 0;
        public string lastTimeUsed;
        public string resetTime;
        public bool gashaponStatus;

        public string versionString = "0.1";
    }
}
