// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): values kept in memory and written to a file by Save.
// The file's path is a setting (EngineHost.SetPrefsFile), so a restart keeps the values.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> sValues = new Dictionary<string, string>();
        private static string sPath = "PlayerPrefs.prefs";
        private static bool sIsLoaded;

        /// <summary>
        /// Points the store at a file and forgets what was in memory.
        /// </summary>
        public static void SetFile(string inPath)
        {
            sPath = inPath;
            sValues.Clear();
            sIsLoaded = false;
        }

        public static int GetInt(string inKey, int inDefault)
        {
            string lValue;
            int lResult;
            return TryGet(inKey, out lValue) && int.TryParse(lValue, out lResult) ? lResult : inDefault;
        }

        public static void SetInt(string inKey, int inValue)
        {
            Load();
            sValues[inKey] = inValue.ToString();
        }

        public static string GetString(string inKey, string inDefault)
        {
            string lValue;
            return TryGet(inKey, out lValue) ? lValue : inDefault;
        }

        public static void SetString(string inKey, string inValue)
        {
            Load();
            sValues[inKey] = inValue;
        }

        /// <summary>
        /// One "key=value" line each.
        /// </summary>
        public static void Save()
        {
            Load();
            List<string> lLines = new List<string>();
            foreach (KeyValuePair<string, string> lPair in sValues)
            {
                lLines.Add(lPair.Key + "=" + lPair.Value);
            }
            File.WriteAllLines(sPath, lLines);
        }

        private static bool TryGet(string inKey, out string outValue)
        {
            Load();
            return sValues.TryGetValue(inKey, out outValue);
        }

        private static void Load()
        {
            if (sIsLoaded)
            {
                return;
            }

            sIsLoaded = true;
            if (!File.Exists(sPath))
            {
                return;
            }
            foreach (string lLine in File.ReadAllLines(sPath))
            {
                int lSplit = lLine.IndexOf('=');
                if (lSplit > 0)
                {
                    sValues[lLine.Substring(0, lSplit)] = lLine.Substring(lSplit + 1);
                }
            }
        }
    }
}
