// Stand-in for I2 Localization's LocalizationManager: a plain stand-in that reads the terms from
// Application.dataPath + "/I2Languages.csv" (header "Key;<language>;<language>;...", then one
// term a line, fields separated by ';', no quoting). The current language is kept in PlayerPrefs
// under "I2 Language" so it lasts between runs; it starts as the first language column.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace I2.Loc {
    public static class LocalizationManager {
        const string LanguagePrefsKey = "I2 Language";
        const string FileName = "I2Languages.csv";

        static List<string> languages;                       // language column names, in file order
        static Dictionary<string, string[]> terms;           // term -> translations, one per language
        static string currentLanguage;                        // null until first asked

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Hook() {
            Engine.OnReset += ResetState;
        }

        static void ResetState() {
            languages = null;
            terms = null;
            currentLanguage = null;
        }

        public static string CurrentLanguage {
            get {
                if (currentLanguage == null) {
                    string saved = FindLanguage(PlayerPrefs.GetString(LanguagePrefsKey));
                    currentLanguage = saved ?? DefaultLanguage();
                }
                return currentLanguage;
            }
            set {
                string found = FindLanguage(value);
                if (found == null) {
                    Engine.Print("LOCALIZATION: no language matches \"" + value + "\", keeping " + CurrentLanguage);
                    return;
                }
                currentLanguage = found;
                PlayerPrefs.SetString(LanguagePrefsKey, found);
                Engine.Print("LOCALIZATION: language is now " + found);
            }
        }

        public static string GetTermTranslation(string term) {
            return GetTermTranslation(term, true);
        }

        // fixForRTL only matters for right-to-left languages, which the file does not have.
        public static string GetTermTranslation(string term, bool fixForRTL) {
            Load();
            string[] row;
            if (term == null || !terms.TryGetValue(term, out row)) {
                return string.Empty;
            }
            int column = languages.IndexOf(CurrentLanguage);
            if (column < 0 || column >= row.Length) {
                return string.Empty;
            }
            return row[column];
        }

        static string DefaultLanguage() {
            Load();
            return languages.Count > 0 ? languages[0] : "English (United States)";
        }

        // A full name, or the start of one ("Spanish" -> "Spanish (Spain)"); null when none fits.
        static string FindLanguage(string name) {
            if (string.IsNullOrEmpty(name)) {
                return null;
            }
            Load();
            foreach (string language in languages) {
                if (string.Equals(language, name, StringComparison.OrdinalIgnoreCase)) {
                    return language;
                }
            }
            foreach (string language in languages) {
                if (language.StartsWith(name, StringComparison.OrdinalIgnoreCase)) {
                    return language;
                }
            }
            return null;
        }

        static void Load() {
            if (terms != null) {
                return;
            }
            languages = new List<string>();
            terms = new Dictionary<string, string[]>();
            string path = Application.dataPath + "/" + FileName;
            if (!File.Exists(path)) {
                Engine.Print("LOCALIZATION: no terms file at " + path);
                return;
            }
            string[] lines = File.ReadAllLines(path);
            bool header = true;
            foreach (string raw in lines) {
                string line = raw.TrimEnd('\r');
                if (line.Length == 0) {
                    continue;
                }
                string[] fields = line.Split(';');
                if (header) {
                    for (int i = 1; i < fields.Length; i++) {
                        languages.Add(fields[i]);
                    }
                    header = false;
                    continue;
                }
                string[] row = new string[languages.Count];
                for (int i = 0; i < row.Length; i++) {
                    row[i] = i + 1 < fields.Length ? fields[i + 1] : string.Empty;
                }
                terms[fields[0]] = row;
            }
        }
    }
}
