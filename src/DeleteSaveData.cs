/*
 * Deletes JSON save files under the persistent data path, one file per SaveDatas value, each named
 * after that value. In Awake, the inspector flags choose between deleting every file and deleting
 * only the selected one. At runtime, invoking the static DeleteData action reaches DeleteAll on
 * each enabled instance. Serializers that also subscribe to DeleteData stop saving when it fires.
 */
using System;
using System.IO;
using UnityEngine;

public class DeleteSaveData : MonoBehaviour
{
    public enum SaveDatas { None, Shibas, Currency, Gashapon, Missions, Collectibles, General };

    public SaveDatas saveToDetelete;

    public bool deleteAll;
    private string path;
    private string jsonName;

    public static Action DeleteData;

    public void Awake() {
        if (deleteAll) {
            // Walks every enum value, None included, and builds each file name as the member name
            // plus .json, for example Shibas.json.
            int length = Enum.GetValues(typeof(SaveDatas)).Length;
            for (int i = 0; i < length; i++) {
                jsonName = Enum.GetValues(typeof(SaveDatas)).GetValue(i).ToString();
                jsonName = jsonName + ".json";
                path = Path.Combine(Application.persistentDataPath, jsonName);
                print("Path: " + path);
                if (File.Exists(path)) {
                    File.Delete(path);
                }
            }
        }
        else {
            if (saveToDetelete != SaveDatas.None) {
                jsonName = saveToDetelete.ToString();
                jsonName = jsonName + ".json";
                path = Path.Combine(Application.persistentDataPath, jsonName);
                print("Path: " + path);
                if (File.Exists(path)) {
                    File.Delete(path);
                }
            }
        }

    }

    private void OnEnable() {
        // Because the subscription exists only while the object is enabled, a disabled or
        // destroyed instance no longer deletes files when DeleteData fires.
        DeleteData += DeleteAll;
    }
    private void OnDisable() {
        DeleteData -= DeleteAll;
    }

    public void DeleteAll() {
        int length = Enum.GetValues(typeof(SaveDatas)).Length;
        for (int i = 0; i < length; i++) {
            jsonName = Enum.GetValues(typeof(SaveDatas)).GetValue(i).ToString();
            jsonName = jsonName + ".json";
            path = Path.Combine(Application.persistentDataPath, jsonName);
            print("Path: " + path);
            if (File.Exists(path)) {
                File.Delete(path);
            }
        }
    }
}
