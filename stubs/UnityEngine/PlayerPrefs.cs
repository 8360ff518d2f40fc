// Stand-in for the Unity engine (UnityEngine): PlayerPrefs kept in memory, loaded from and saved to
// a text file (one "key<TAB>kind<TAB>value" a line) when the host names one.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(System.StringComparer.Ordinal);
        static string filePath;

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>
        /// Every key and value, for the host.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, object>> All
        {
            get { return values; }
        }

        /// <summary>
        /// Reads the file at path, if there is one, and saves back to it from then on.
        /// </summary>
        public static void Load(string path)
        {
            filePath = path;
            if (!File.Exists(path))
                return;
            foreach (string[] parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
        }

        public static void Save()
        {
            if (filePath != null)
                File.WriteAllLines(filePath, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }
}
