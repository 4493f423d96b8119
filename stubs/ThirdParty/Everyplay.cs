// Stand-in for the Everyplay gameplay-recording SDK: a plain stand-in. It keeps whether it is
// recording and the metadata set for the next share (Metadata), and prints what would open on the
// phone. This machine has no face cam support and no microphone permission: a permission request
// is answered at once by raising FaceCamRecordingPermission(false).
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay {
    public delegate void ReadyForRecordingDelegate(bool enabled);
    public delegate void FaceCamRecordingPermissionDelegate(bool granted);

    public static event ReadyForRecordingDelegate ReadyForRecording;
    public static event FaceCamRecordingPermissionDelegate FaceCamRecordingPermission;

    static bool recording;
    static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Hook() {
        Engine.OnReset += ResetState;
    }

    static void ResetState() {
        recording = false;
        metadata.Clear();
        ReadyForRecording = null;
        FaceCamRecordingPermission = null;
    }

    // Test view: the metadata set so far (key -> value).
    public static IReadOnlyDictionary<string, object> Metadata {
        get { return metadata; }
    }

    public static void StartRecording() {
        recording = true;
        Engine.Print("PHONE: Everyplay starts recording");
    }

    public static void StopRecording() {
        recording = false;
        Engine.Print("PHONE: Everyplay stops recording");
    }

    public static bool IsRecording() {
        return recording;
    }

    public static void SetMetadata(string key, object value) {
        metadata[key] = value;
    }

    public static void ShowSharingModal() {
        List<string> parts = new List<string>();
        foreach (KeyValuePair<string, object> pair in metadata) {
            parts.Add(pair.Key + "=" + pair.Value);
        }
        Engine.Print("PHONE: Everyplay opens the sharing window (" + string.Join(", ", parts) + ")");
    }

    public static void ShowWithPath(string path) {
        Engine.Print("PHONE: Everyplay opens " + path);
    }

    public static bool FaceCamIsVideoRecordingSupported() {
        return false;
    }

    public static bool FaceCamIsRecordingPermissionGranted() {
        return false;
    }

    public static void FaceCamRequestRecordingPermission() {
        Engine.Print("PHONE: Everyplay asks for microphone permission: denied");
        FaceCamRecordingPermissionDelegate handler = FaceCamRecordingPermission;
        if (handler != null) {
            handler(false);
        }
    }

    public static void FaceCamSetPreviewVisible(bool visible) {
        Engine.Print("PHONE: Everyplay face cam preview " + (visible ? "shown" : "hidden"));
    }

    public static void FaceCamStartSession() {
        Engine.Print("PHONE: Everyplay face cam session starts");
    }

    public static void FaceCamStopSession() {
        Engine.Print("PHONE: Everyplay face cam session stops");
    }
}
