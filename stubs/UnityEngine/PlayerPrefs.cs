// Stand-in for Unity's PlayerPrefs: ints and strings kept in one plain text file, a "key=value"
// line each, written whenever a value is set. The host names the file first.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static string FPath;
        private static Dictionary<string, string> FValues;

        public static void SetFile(string path)
        {
            FPath = path;
            FValues = new Dictionary<string, string>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int split = line.IndexOf('=');
                    FValues[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return int.Parse(GetString(key, defaultValue.ToString()));
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return FValues.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            FValues[key] = value;
            File.WriteAllLines(FPath, FValues.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
