// The command interpreter: what the player's taps would be on the phone, typed one a line.
// Frames run after each command (0.6 s, so animated hides settle); `wait S` runs S seconds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public static class Commands {
    /// <summary>The screen canvases, in the order `show` lists them.</summary>
    public static readonly string[] Screens = {
        "MainMenu", "PlayerSelect", "PlayerSelectCollege", "Options", "GameOver", "InGame", "Tackled",
        "Score", "Pause", "Retry", "SlowMoSkills", "LoadingIAP", "Quit", "Update", "SkillTutorial",
        "ChallangeKick", "GiftCollege", "Kick" };

    /// <summary>
    /// Seconds of frames run after every command that leaves settle true, and once after a launch.
    /// For example, `click MainMenu/Play` invokes the button and then runs 0.6 s of frames before
    /// the next line is read.
    /// </summary>
    public const float SettleTime = 0.6f;

    /// <summary>Set by `quit`; the start program stops reading then.</summary>
    public static bool Quitting { get; private set; }

    /// <summary>A fresh launch: wipes the engine, registers both scenes and loads the main one.</summary>
    public static void Start(string dataPath, string persistentDataPath) {
        // Cleared first, so that a `quit` from an earlier run in the same process does not stop
        // the new run from reading.
        Quitting = false;
        // The engine is reset before anything else, so that the statics, bindings and scenes below
        // start from nothing rather than from the last launch.
        Engine.Reset(dataPath, persistentDataPath);
        ResetGameStatics();
        SceneKit.ClearBindings();
        // Both scenes are registered before any load, because LoadScene(1) here and the kick
        // screen's Application.LoadLevel(2) look them up by these numbers.
        Engine.RegisterScene(1, MainScene.Build);
        Engine.RegisterScene(2, KickScene.Build);
        // As the loading scene would: no team chosen yet means a first launch.
        UIController.IsPlayerSelectionNeeded = ObscuredPrefs.GetString("CurrentPlayer") == "";
        Engine.LoadScene(1);
        Engine.Run(SettleTime);
    }

    /// <summary>Game statics that only a new process would clear (tests start many times in one).</summary>
    static void ResetGameStatics() {
        // Public and non-public statics are both searched, so the two fields below are found
        // whatever their access.
        const BindingFlags any = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        GameController.isGameStarted = false;
        // With `?.`, a field that is not found is skipped with no error, and the reset becomes a
        // no-op.
        typeof(AdsTapdaq).GetField("didTryToShow", any)?.SetValue(null, false);
        // Sets the field to null, dropping any delegates that earlier launches in this process
        // left on it.
        typeof(ChallangeKickController).GetField("OnChallangeKickStateChanged", any)?.SetValue(null, null);
    }

    /// <summary>
    /// Trims the line, ignores blank lines and lines starting with #, splits on spaces and tabs,
    /// and dispatches on the first word. Unless the command cleared settle, it then runs SettleTime
    /// of frames.
    /// </summary>
    public static void Run(string line) {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        // RemoveEmptyEntries turns runs of blanks into single separators. Since the trimmed line
        // is not empty, a[0] always exists.
        string[] a = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        // Commands clear this when nothing happened (a failed lookup or an unknown word), when
        // they run time themselves (`wait`), or when they end input (`quit`).
        bool settle = true;
        try {
            switch (a[0]) {
                case "click": settle = Click(Arg(a, 1)); break;
                case "key": settle = Key(Arg(a, 1)); break;
                case "touch":
                    Engine.Touch(Num(Arg(a, 1)), Num(Arg(a, 2)));
                    break;
                case "lift": Engine.Lift(); break;
                case "slide": settle = Slide(Arg(a, 1), Num(Arg(a, 2))); break;
                case "press": settle = Hold(Arg(a, 1), true); break;
                case "release": settle = Hold(Arg(a, 1), false); break;
                case "drag": settle = Drag(Arg(a, 1), Num(Arg(a, 2))); break;
                case "wait":
                    Engine.Run(Num(Arg(a, 1)));
                    settle = false;
                    break;
                case "away":
                    // `away` sends a pause, runs exactly one frame, then sends the resume; the
                    // usual settle follows.
                    Engine.SendApplicationPause(true);
                    Engine.Frame();
                    Engine.SendApplicationPause(false);
                    break;
                case "show": Show(); break;
                case "quit":
                    Quitting = true;
                    settle = false;
                    break;
                default:
                    Engine.Print("unknown command: " + line);
                    settle = false;
                    break;
            }
        } catch (UsageException e) {
            // Usage errors print the reason followed by the line, for example "missing argument:
            // touch 10", and return early, so no settle frames run.
            Engine.Print(e.Message + ": " + line);
            return;
        } catch (Exception e) {
            // Any other failure is printed and the settle frames still run. Handlers invoked
            // through reflection arrive wrapped in TargetInvocationException, so the inner
            // exception is printed when there is one.
            Engine.PrintException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
        }
        if (settle) Engine.Run(SettleTime);
    }

    class UsageException : Exception {
        public UsageException(string m) : base(m) { }
    }

    static string Arg(string[] a, int i) {
        // Example: `slide Options/FingerDistance` has two parts, so Arg(a, 2) throws "missing
        // argument".
        if (i >= a.Length) throw new UsageException("missing argument");
        return a[i];
    }

    static float Num(string s) {
        // Invariant culture makes "0.5" parse the same under any locale, and NumberStyles.Float
        // also accepts a sign and an exponent, so "1e2" gives 100.
        if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) {
            throw new UsageException("not a number: " + s);
        }
        return v;
    }

    // ------------------------------------------------------------------ inputs

    static bool Click(string path) {
        // Only objects carrying a Button are kept. The first one active in the hierarchy wins, so
        // duplicate names on hidden screens don't block the visible one.
        List<GameObject> all = FindAll(path).Where(g => g.GetComponent<Button>() != null).ToList();
        GameObject go = all.FirstOrDefault(g => g.activeInHierarchy);
        if (go == null) {
            // The two messages separate a path that matches no button from one whose buttons are
            // all hidden. Both cases return false, so no frames run.
            Engine.Print(all.Count == 0 ? "no such button: " + path : "button " + path + " is not on screen");
            return false;
        }
        Button b = go.GetComponent<Button>();
        // A locked button still returns true, so frames settle just as they would after a click
        // that had no effect.
        if (!b.interactable || !b.enabled) {
            Engine.Print("button " + path + " is locked");
            return true;
        }
        // The onClick listeners are invoked directly, without going through pointer events.
        b.onClick.Invoke();
        return true;
    }

    static bool Key(string name) {
        // The parse ignores case, so "escape" gives KeyCode.Escape. Enum.TryParse also accepts
        // numeric strings; KeyCode.None is rejected explicitly.
        if (!Enum.TryParse(name, true, out KeyCode key) || key == KeyCode.None) {
            Engine.Print("no such key: " + name);
            return false;
        }
        Engine.PressKey(key);
        return true;
    }

    static bool Slide(string path, float value) {
        GameObject go = FindAll(path).FirstOrDefault(g => g.activeInHierarchy && g.GetComponent<Slider>() != null);
        if (go == null) {
            Engine.Print("no such slider: " + path);
            return false;
        }
        // Slider's value setter clamps to the slider's range and fires onValueChanged. For the
        // options slider (range 0 to 3), `slide Options/FingerDistance 5` stores 3.
        go.GetComponent<Slider>().value = value;
        return true;
    }

    static bool Hold(string path, bool press) {
        // Only objects registered in SceneKit.Holds match. `press` and `release` are separate
        // commands so that `wait` can run between them while the button is held.
        GameObject go = FindAll(path).FirstOrDefault(g => g.activeInHierarchy && SceneKit.Holds.ContainsKey(g));
        if (go == null) {
            Engine.Print("no such hold button: " + path);
            return false;
        }
        if (press) SceneKit.Holds[go].press();
        else SceneKit.Holds[go].release();
        return true;
    }

    static bool Drag(string path, float dx) {
        GameObject go = FindAll(path).FirstOrDefault(g => g.activeInHierarchy && SceneKit.Views.ContainsKey(g));
        if (go == null) {
            Engine.Print("no such view: " + path);
            return false;
        }
        var view = SceneKit.Views[go];
        // The whole drag happens inside this one command. One frame runs after the move and before
        // end, then the usual settle follows.
        view.begin();
        view.move(dx);
        Engine.Frame();
        view.end();
        return true;
    }

    // ------------------------------------------------------------------ finding objects

    /// <summary>
    /// Every live object at SCREEN/NAME/...: the first part names a root object, each next part
    /// a child or deeper descendant (nearest first), so full paths from `show` and short ones work.
    /// </summary>
    public static List<GameObject> FindAll(string path) {
        // The first part is matched against the root objects, and each later part against every
        // descendant of the current matches. That is why "PlayerSelect/Select" finds
        // Buttons/Select. The loop stops as soon as nothing matches.
        string[] parts = path.Split('/');
        List<GameObject> current = Engine.Roots.Where(r => r.name == parts[0]).ToList();
        for (int i = 1; i < parts.Length && current.Count > 0; i++) {
            List<GameObject> next = new List<GameObject>();
            foreach (GameObject go in current) {
                foreach (GameObject d in Descendants(go)) {
                    // The Contains check keeps an object once even when two matched ancestors both
                    // reach it, for example when a name repeats inside itself.
                    if (d.name == parts[i] && !next.Contains(d)) next.Add(d);
                }
            }
            current = next;
        }
        return current;
    }

    /// <summary>The first active object at path (or the first one at all), or null.</summary>
    public static GameObject Find(string path) {
        List<GameObject> all = FindAll(path);
        // An active match is preferred; otherwise an inactive one is returned, and null only when
        // the path matches nothing.
        return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
    }

    static IEnumerable<GameObject> Descendants(GameObject go) {
        // This is a breadth-first queue, so shallower descendants come out first. That is what
        // makes FirstOrDefault in the callers pick the nearest match.
        Queue<Transform> queue = new Queue<Transform>();
        foreach (Transform c in go.transform) queue.Enqueue(c);
        while (queue.Count > 0) {
            Transform t = queue.Dequeue();
            yield return t.gameObject;
            foreach (Transform c in t) queue.Enqueue(c);
        }
    }

    // ------------------------------------------------------------------ show

    /// <summary>The open screens with their texts, images and buttons, one line each.</summary>
    public static List<string> ShowLines() {
        List<string> lines = new List<string>();
        // Screens are listed in the order of the Screens array, not scene order. Roots whose names
        // are not in that array are never shown, and two active roots with the same name are both
        // listed.
        List<GameObject> roots = Engine.Roots.ToList();
        foreach (string screen in Screens) {
            foreach (GameObject root in roots) {
                if (root.name != screen || !root.activeInHierarchy) continue;
                lines.Add("screen " + screen);
                Walk(root.transform, "", lines);
            }
        }
        return lines;
    }

    public static void Show() {
        foreach (string line in ShowLines()) Engine.Print(line);
    }

    static void Walk(Transform parent, string prefix, List<string> lines) {
        foreach (Transform t in parent) {
            GameObject go = t.gameObject;
            // activeSelf is tested rather than activeInHierarchy; the screen root is already known
            // to be active, and skipping an inactive object also skips its whole subtree.
            if (!go.activeSelf) continue;
            // Paths are relative to the screen root, so a line "button Buttons/Select" under
            // "screen PlayerSelect" is clicked as PlayerSelect/Buttons/Select.
            string path = prefix + go.name;
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled) {
                // Carriage returns are dropped and newlines are written as \n, so the update
                // screen's two-line title stays on one output line.
                lines.Add("  text " + path + ": " + (text.text ?? "").Replace("\r", "").Replace("\n", "\\n"));
            }
            Image image = go.GetComponent<Image>();
            if (image != null && image.enabled) {
                lines.Add("  image " + path + ": " + (image.sprite != null ? image.sprite.name : "none"));
            }
            Button button = go.GetComponent<Button>();
            if (button != null) {
                // Uses the same locked test as Click. A button object may also have printed text
                // or image lines above.
                lines.Add("  button " + path + (button.interactable && button.enabled ? "" : " (locked)"));
            }
            Walk(t, path + "/", lines);
        }
    }
}
