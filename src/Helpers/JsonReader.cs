using System.IO;
using UnityEngine;

namespace Helpers
{
    /// <summary>
    /// Reads and writes save files through JsonUtility, in Application.persistentDataPath where
    /// DeleteSaveData deletes them.
    /// </summary>
    public class JsonReader
    {
        public string GetPersistentPath(ref string file)
        {
            return Path.Combine(Application.persistentDataPath, file);
        }

        public bool FileExist(ref string path)
        {
            return File.Exists(path);
        }

        public void WriteToJson<T>(ref string path, T data)
        {
            File.WriteAllText(path, JsonUtility.ToJson(data));
        }

        /// <summary>
        /// Returns data unchanged when the file holds nothing.
        /// </summary>
        public T ReadFromJson<T>(ref string path, T data)
        {
            T read = JsonUtility.FromJson<T>(File.ReadAllText(path));
            return read != null ? read : data;
        }
    }
}
