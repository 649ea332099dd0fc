// Stand-in for Unity's UnityEngine.PlayerPrefs: keys kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, string> strings = new Dictionary<string, string>();
            public Dictionary<string, int> ints = new Dictionary<string, int>();
        }

        static Store store;
        static string loadedFile;

        // Reloads whenever persistentDataPath points somewhere else.
        static Store Current()
        {
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (file != loadedFile)
            {
                loadedFile = file;
                store = File.Exists(file) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(file)) : new Store();
            }
            return store;
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Current().strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Current().strings[key] = value;
            Save();
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Current().ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Current().ints[key] = value;
            Save();
        }

        /// <summary>
        /// Every SetString or SetInt rewrites the whole file at once here. Unity keeps changes in
        /// memory until PlayerPrefs.Save or quit.
        /// </summary>
        static void Save()
        {
            Store current = Current();
            File.WriteAllText(loadedFile, JsonConvert.SerializeObject(current, Formatting.Indented));
        }
    }
}
