// Stand-in for UnityEngine.PlayerPrefs: saved ints and strings kept in a text file whose path
// comes from the PLAYERPREFS_FILE environment variable (README). Save() writes the file; the file
// is read on first use, so a run or a test can start from a save file it made.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(p) ? Path.Combine(Path.GetTempPath(), "kamyon-playerprefs.txt") : p;
            }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
                    }
                return values;
            }
        }

        // Forgets what was read, so the next use reads the file again (for the host and tests).
        public static void Reload() { values = null; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

        public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : string.Empty; }
        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values) lines.Add(pair.Key + "\t" + pair.Value.Replace("\n", "\\n"));
            File.WriteAllLines(FilePath, lines);
        }
    }
}
