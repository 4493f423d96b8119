// Stand-in for the JCloudData iCloud key-value store: a plain stand-in keeping the values in
// memory for this run only (missing key gives 0).
using System.Collections.Generic;
using UnityEngine;

public static class JCloudData {
    static readonly Dictionary<string, int> values = new Dictionary<string, int>();

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Hook() {
        Engine.OnReset += ResetState;
    }

    static void ResetState() {
        values.Clear();
    }

    public static int GetInt(string key) {
        int value;
        return values.TryGetValue(key, out value) ? value : 0;
    }

    public static void SetInt(string key, int value) {
        values[key] = value;
    }
}
