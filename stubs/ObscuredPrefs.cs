// Stand-in for the anti-cheat prefs store (ObscuredPrefs): a small working replacement, only the
// members the scripts call. Values are kept PLAINLY (no obscuring) in a text file that outlives the
// process: the path comes from the GAME_PREFS environment variable, default "game.prefs" in the
// working folder. One entry a line: type letter (s, i, f, b), key and value, tab-separated and
// escaped. The file is read on first use and rewritten on every Set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        static Dictionary<string, KeyValuePair<char, string>> entries;

        // The prefs file; the saved games of the Play Games stand-in are kept beside it.
        internal static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_PREFS");
                return string.IsNullOrEmpty(path) ? "game.prefs" : path;
            }
        }

        // Reads the file into memory.
        static void Reload()
        {
            entries = new Dictionary<string, KeyValuePair<char, string>>();
            if (!File.Exists(FilePath))
                return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 3 && parts[0].Length == 1)
                    entries[Unescape(parts[1])] = new KeyValuePair<char, string>(parts[0][0], Unescape(parts[2]));
            }
        }

        public static bool HasKey(string key)
        {
            return Entries.ContainsKey(key);
        }

        public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetBool(string key, bool value) { Set(key, 'b', value ? "1" : "0"); }

        public static string GetString(string key)
        {
            string v = Get(key, 's');
            return v ?? "";
        }

        public static int GetInt(string key)
        {
            string v = Get(key, 'i');
            return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key)
        {
            string v = Get(key, 'f');
            return v == null ? 0f : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static bool GetBool(string key)
        {
            return Get(key, 'b') == "1";
        }

        static Dictionary<string, KeyValuePair<char, string>> Entries
        {
            get
            {
                if (entries == null)
                    Reload();
                return entries;
            }
        }

        // A key read as another type than it was stored with counts as missing.
        static string Get(string key, char type)
        {
            KeyValuePair<char, string> e;
            if (Entries.TryGetValue(key, out e) && e.Key == type)
                return e.Value;
            return null;
        }

        static void Set(string key, char type, string value)
        {
            Entries[key] = new KeyValuePair<char, string>(type, value);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> e in entries)
                sb.Append(e.Value.Key).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(e.Value.Value)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString());
        }

        internal static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        internal static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
