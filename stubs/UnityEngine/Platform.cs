// Stand-in for the game engine's platform layer (input, application, preferences, resources,
// coroutine yields, the Android bridge that Share talks to, the social API and analytics): plain
// stand-ins that keep or print what the phone would do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine {
    public static class Input {
        /// <summary>True for the one frame after the start presses the key.</summary>
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }

        /// <summary>A finger held on the screen counts as the left button.</summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.fingerDown; }

        public static Vector3 mousePosition { get { return Engine.fingerPosition; } }
    }

    public static class Application {
        public static string dataPath = "";
        public static string persistentDataPath = "";
        public static int loadedLevel = -1;

        public static bool isEditor { get { return false; } }

        /// <summary>The start only ever plays; there is no edit mode here.</summary>
        public static bool isPlaying { get { return true; } }

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }

        /// <summary>
        /// Only prints the address, where Unity hands it to the phone to open.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("PHONE OPENS: " + url); }
    }

    /// <summary>Kept in a file under persistentDataPath, so they last between runs.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static bool dirty;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

        public static int GetInt(string key, int defaultValue = 0) {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f) {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "") {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        static void Set(string key, object value) {
            values[key] = value;
            dirty = true;
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void DeleteKey(string key) { dirty |= values.Remove(key); }

        public static void DeleteAll() {
            values.Clear();
            dirty = true;
        }

        public static void Save() {
            dirty = true;
            Flush();
        }

        internal static void Flush() {
            if (!dirty || Application.persistentDataPath == "") return;
            Directory.CreateDirectory(Application.persistentDataPath);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in values) {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string text = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString());
            dirty = false;
        }

        internal static void Load() {
            values.Clear();
            dirty = false;
            if (Application.persistentDataPath == "" || !File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath)) {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), text = Unescape(parts[2]);
                if (parts[0] == "i") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                else if (parts[0] == "f") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
                else values[key] = text;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

        static string Unescape(string s) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++) {
                if (s[i] == '\\' && i + 1 < s.Length) {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n);
                } else {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>The art is missing: a prefab asked for is a blank placeholder named after its path.</summary>
    public static class Resources {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object {
            if (!loaded.TryGetValue(typeof(T).Name + ":" + path, out Object o)) {
                if (typeof(T) == typeof(GameObject)) o = Engine.MakePrefab(new GameObject(path));
                else if (typeof(T) == typeof(Sprite)) o = new Sprite(path);
                loaded[typeof(T).Name + ":" + path] = o;
            }
            return o as T;
        }

        internal static void Clear() { loaded.Clear(); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction { }

    /// <summary>
    /// The Android bridge, as Share uses it to send an intent: the objects keep what is put in them and
    /// startActivity prints what the phone's share sheet would get.
    /// </summary>
    public class AndroidJavaObject {
        public readonly string className;
        public readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) {
            this.className = className;
            if (args.Length > 0) fields["args"] = args;
        }

        public T Call<T>(string method, params object[] args) {
            Call(method, args);
            // Returns this object cast to T whatever the method was, where Unity returns the Java
            // method's own result, so any T other than AndroidJavaObject or a base of it throws an
            // InvalidCastException here.
            return (T)(object)this;
        }

        public void Call(string method, params object[] args) {
            // Methods other than these four are silently ignored, where Unity would call them on
            // the Java side.
            if (method == "setAction") fields["action"] = args[0];
            else if (method == "setType") fields["type"] = args[0];
            else if (method == "putExtra") fields[(string)args[0]] = args[1];
            else if (method == "startActivity") StartActivity((AndroidJavaObject)args[0]);
        }

        public T GetStatic<T>(string field) {
            // Gives a made-up name ("class.field") or a new empty object named after the field,
            // never the Java field's real value.
            object v = typeof(T) == typeof(string) ? (object)(className + "." + field) : new AndroidJavaObject(className + "." + field);
            return (T)v;
        }

        public T CallStatic<T>(string method, params object[] args) {
            // Builds a new object named after the call and keeps only the arguments of parse and
            // createChooser; the Java static method is never run.
            AndroidJavaObject result = new AndroidJavaObject(className + "." + method);
            if (method == "parse") result.fields["uri"] = args[0];
            if (method == "createChooser") {
                result.fields["intent"] = args[0];
                result.fields["title"] = args[1];
            }
            return (T)(object)result;
        }

        static void StartActivity(AndroidJavaObject activity) {
            AndroidJavaObject intent = activity.fields.TryGetValue("intent", out object i) ? (AndroidJavaObject)i : activity;
            StringBuilder sb = new StringBuilder("PHONE SHARE SHEET");
            if (activity.fields.TryGetValue("title", out object title)) sb.Append(" \"").Append(title).Append('"');
            foreach (KeyValuePair<string, object> kv in intent.fields) {
                object value = kv.Value is AndroidJavaObject uri && uri.fields.ContainsKey("uri") ? uri.fields["uri"] : kv.Value;
                sb.Append(" | ").Append(kv.Key.Substring(kv.Key.LastIndexOf('.') + 1)).Append(": ").Append(value);
            }
            Engine.Print(sb.ToString());
        }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class Social {
        class NoPlatform : SocialPlatforms.ISocialPlatform, SocialPlatforms.ILocalUser {
            public SocialPlatforms.ILocalUser localUser { get { return this; } }
            public bool authenticated { get { return false; } }
            /// <summary>
            /// Every call fails at once through the callback, so the game always sees a user who is
            /// not signed in.
            /// </summary>
            public void Authenticate(Action<bool> callback) { callback(false); }
            public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
            public void ReportProgress(string id, double progress, Action<bool> callback) { callback(false); }
        }

        static SocialPlatforms.ISocialPlatform active;

        public static SocialPlatforms.ISocialPlatform Active {
            get { return active ?? (active = new NoPlatform()); }
            set { active = value; }
        }

        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
    }
}

namespace UnityEngine.SocialPlatforms {
    public interface ILocalUser {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }
}

namespace UnityEngine.Analytics {
    public enum AnalyticsResult { Ok }

    public static class Analytics {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData) {
            // Prints the event instead of sending it, and always reports Ok, where Unity can
            // return other results.
            string data = eventData == null ? "" : string.Join(", ", eventData.Select(kv => kv.Key + "=" + kv.Value));
            Engine.Print("ANALYTICS EVENT: " + customEventName + (data == "" ? "" : " (" + data + ")"));
            return AnalyticsResult.Ok;
        }
    }
}
