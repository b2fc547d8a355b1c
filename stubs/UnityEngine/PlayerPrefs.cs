// Stand-in for the Unity engine's PlayerPrefs: key=value lines in playerprefs.txt in the save folder (GAME_SAVE_DIR, default ./save).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        private static readonly object lock_ = new object();

        private static string FilePath()
        {
            string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
            return Path.Combine(string.IsNullOrEmpty(dir) ? "save" : dir, "playerprefs.txt");
        }

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            string path = FilePath();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        d[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                }
            }
            return d;
        }

        public static bool HasKey(string key)
        {
            lock (lock_) { return Load().ContainsKey(key); }
        }

        /// <summary>
        /// Reloads the whole file and writes it back on every call; Unity keeps values in memory
        /// and writes them on PlayerPrefs.Save or at quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            lock (lock_)
            {
                Dictionary<string, string> d = Load();
                d[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                string path = FilePath();
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, string> kv in d)
                {
                    lines.Add(kv.Key + "=" + kv.Value);
                }
                File.WriteAllLines(path, lines);
            }
        }
    }
}
