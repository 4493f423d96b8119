// Stand-in for the Anti-Cheat Toolkit's ObscuredPrefs: a plain stand-in that keeps every value
// in UnityEngine.PlayerPrefs under its own key, without encryption (a bool is an int 1 or 0).
// Missing keys give false, 0, 0f and "".
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes {
    public static class ObscuredPrefs {
        public static bool GetBool(string key) {
            return PlayerPrefs.GetInt(key) != 0;
        }

        public static void SetBool(string key, bool value) {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static int GetInt(string key) {
            return PlayerPrefs.GetInt(key);
        }

        public static void SetInt(string key, int value) {
            PlayerPrefs.SetInt(key, value);
        }

        public static float GetFloat(string key) {
            return PlayerPrefs.GetFloat(key);
        }

        public static void SetFloat(string key, float value) {
            PlayerPrefs.SetFloat(key, value);
        }

        public static string GetString(string key) {
            return PlayerPrefs.GetString(key);
        }

        public static void SetString(string key, string value) {
            PlayerPrefs.SetString(key, value);
        }

        // Like the toolkit, this clears every PlayerPrefs key, not only the ones written here.
        public static void DeleteAll() {
            PlayerPrefs.DeleteAll();
        }

        public static void Save() {
            PlayerPrefs.Save();
        }
    }
}
