// The start program: does the engine's part on a plain console. It loads the main scene, then reads
// commands from standard input, one a line, until `quit` or the end of the input.
using System;
using System.IO;
using UnityEngine;

public static class Program {
    public static void Main(string[] args) {
        // The game's data files are copied beside the assemblies.
        string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
        string saves = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        if (string.IsNullOrEmpty(saves)) {
            saves = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".touchdown-game");
        }
        Directory.CreateDirectory(saves);

        Commands.Start(dataPath, saves);
        string line;
        while (!Commands.Quitting && (line = Console.ReadLine()) != null) {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            Commands.Run(line);
        }
        PlayerPrefs.Save();
    }
}
