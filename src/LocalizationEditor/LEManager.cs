using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace LocalizationEditor {
    /// <summary>
    /// Serves the strings of the current localization set from StreamingAssets/localization.tsv: the
    /// first row names the language codes, every other row holds a key and its value in each
    /// language, separated by tabs.
    /// </summary>
    public static class LEManager {
        private const string FILE_NAME = "localization.tsv";

        private static string[] languages;
        private static Dictionary<string, string[]> rows;
        private static string currentLocSet;
        private static int current = -1;

        /// <summary>
        /// The language code of the set in use; setting it selects that set.
        /// </summary>
        public static String CurrentLocSet {
            get { return currentLocSet; }
            set {
                load();
                currentLocSet = value;
                current = Array.IndexOf(languages, value);
            }
        }

        /// <summary>
        /// A key that the current set lacks comes back as itself.
        /// </summary>
        public static String Get(String key) {
            load();
            string[] row;
            if (current > -1 && rows.TryGetValue(key, out row) && row.IsValidIndex(current + 1)) {
                return row[current + 1];
            }
            return key;
        }

        private static void load() {
            if (rows != null) return;
            rows = new Dictionary<string, string[]>();
            string[] lines = File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, FILE_NAME));
            string[] header = lines[0].Split('\t');
            languages = new string[header.Length - 1];
            Array.Copy(header, 1, languages, 0, languages.Length);
            for (int i = 1; i < lines.Length; i++) {
                string[] row = lines[i].Split('\t');
                if (row[0].Length > 0) rows[row[0]] = row;
            }
        }
    }
}
