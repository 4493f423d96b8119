// The harness: every test starts the game as the README's start does, in a fresh save folder, and
// drives it with the start's typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
    protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest() {
        Engine.Output = null;
        UnityEngine.Random.InitState(7);
    }

    /// <summary>Starts the game; setUp may first write prefs, as an earlier session would have.</summary>
    protected void Launch(Action setUp = null) {
        if (setUp != null) {
            Engine.Reset(AppContext.BaseDirectory, SaveDir);
            setUp();
            PlayerPrefs.Save();
        }
        Commands.Start(AppContext.BaseDirectory, SaveDir);
    }

    /// <summary>A returning player who chose the default team and saw the update popup.</summary>
    protected void LaunchReturning(Action setUp = null) {
        Launch(() => {
            ObscuredPrefs.SetString("CurrentPlayer", "default");
            ObscuredPrefs.SetBool("UpdatePopUpSeen", true);
            if (setUp != null) setUp();
        });
    }

    protected static void Do(params string[] commands) {
        foreach (string c in commands) Commands.Run(c);
    }

    protected static List<string> Show() { return Commands.ShowLines(); }

    protected static bool Open(string screen) { return Show().Contains("screen " + screen); }

    protected static string TextAt(string path) { return Commands.Find(path).GetComponent<UnityEngine.UI.Text>().text; }

    protected static bool Printed(string fragment) { return Engine.Log.Any(l => l.Contains(fragment)); }

    /// <summary>Turns the player's ghosting on and runs him up the field until the first ghost spawns.</summary>
    protected static GameObject FirstGhost() {
        MainScene.Player.GetComponent<PlayerGhosting>().enabled = true;
        Engine.Touch(540, 1900);
        GameObject ghost = null;
        for (int i = 0; i < 120 && ghost == null; i++) {
            Engine.Frame();
            ghost = Engine.Roots.FirstOrDefault(g => g.name == "Ghost(Clone)");
        }
        return ghost;
    }

    public void Dispose() {
        List<string> errors = Engine.Log.Where(l => l.StartsWith("EXCEPTION") || l.StartsWith("ERROR")).ToList();
        if (Directory.Exists(SaveDir)) Directory.Delete(SaveDir, true);
        Assert.Empty(errors);
    }
}
