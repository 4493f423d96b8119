// Stand-in for two rewarded-video ad networks, mNectar and Vungle: a plain stand-in. No video is
// available unless a test calls MakeAvailable(). Showing an available video prints it, plays it
// to the end at once, calls onFinished(true) and uses it up; showing when none is available calls
// onFinished(false).
using System;
using UnityEngine;

public static class MNectar {
    static bool available;

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Hook() {
        Engine.OnReset += ResetState;
    }

    static void ResetState() {
        available = false;
    }

    public static bool IsRewardableReady() {
        return available;
    }

    public static void ShowRewardable(Action<bool> onFinished) {
        bool played = available;
        available = false;
        if (played) {
            Engine.Print("PHONE: mNectar rewarded video plays to the end");
        } else {
            Engine.Print("PHONE: mNectar has no rewarded video to show");
        }
        if (onFinished != null) {
            onFinished(played);
        }
    }

    // Test hook: one rewarded video has loaded.
    public static void MakeAvailable() {
        available = true;
    }
}

public static class Vungle {
    static bool available;

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Hook() {
        Engine.OnReset += ResetState;
    }

    static void ResetState() {
        available = false;
    }

    public static bool IsAdvertAvailable() {
        return available;
    }

    public static void PlayAd(Action<bool> onFinished) {
        bool played = available;
        available = false;
        if (played) {
            Engine.Print("PHONE: Vungle rewarded video plays to the end");
        } else {
            Engine.Print("PHONE: Vungle has no video to show");
        }
        if (onFinished != null) {
            onFinished(played);
        }
    }

    // Test hook: one video has loaded.
    public static void MakeAvailable() {
        available = true;
    }
}
