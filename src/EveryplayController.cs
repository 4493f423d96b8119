/*
 * Wraps Everyplay recording in a single object that survives scene loads, destroying any later
 * copy in Awake. Recording starts and stops after a delay through Invoke, and a face-cam session
 * runs alongside when the UseFaceCam pref is set. Sharing first attaches the current score and a
 * readable team name, looked up from the CurrentPlayer pref in a dictionary built in Start. Other
 * methods only write prefs or request face-cam permission.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class EveryplayController : MonoBehaviour {

    public static EveryplayController instance = null;

    public const float STOP_DELAY = 1.5f;

    /// <summary>
    /// Index-matched with teamNames: entry i of one maps to entry i of the other.
    /// </summary>
    private static string[] teamIDs = { "random", "default", "buffalo", "miami", "newengland", "newyork1", "newyork2",
        "baltimore", "cincinnati", "cleveland", "pittsburgh", "huston", "indianapolis", "jacksonville",
        "tennessee", "denver", "kansas", "oakland", "sandiego", "dallas", "philadelphia", "washington",
        "chicago", "detroit", "greenbay", "minnesota", "atlanta", "carolina", "neworlean", "tampabay", "arizona", 
        "stlouis", "sanfrancisco", "seattle", "tdhero"};

    private static string[] teamNames = { "Random", "Team Blue", "Buffalo", "Miami", "New England", "New York", "NewYork",
        "Baltimore", "Cincinnati", "Cleveland", "Pittsburgh", "Houston", "Indianapolis", "Jacksonville", 
        "Tennessee", "Denver", "Kansas", "Oakland", "San Diego", "Dallas", "Philly", "Washington",
        "Chicago", "Detroit", "Green Bay", "Minnesota", "Atlanta", "Carolina", "New Orlean", "Tampa Bay", 
        "Arizona", "St Louis", "San Francisco", "Seattle", "Touchdown Hero"};

    private Dictionary<string, string> names;

    public static EveryplayController GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// The first instance is kept and marked to survive loads; any copy created by a later scene
    /// destroys its own object.
    /// </summary>
    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
    }

    void Start()
    {
        Everyplay.ReadyForRecording += OnReadyForRecording;

        Everyplay.FaceCamRecordingPermission += CheckForRecordingPermission;

        CreateNamesDict();
    }

    void CreateNamesDict()
    {
        // Dictionary.Add throws on a repeated id, so ids must stay unique, and teamNames must be
        // at least as long as teamIDs.
        names = new Dictionary<string, string>();

        for (int i = 0; i < teamIDs.Length; i++)
        {
            names.Add(teamIDs[i], teamNames[i]);
        }
    }

    #region public void OpenEveryplay()
    public void OpenEveryplay()
    {
        Everyplay.ShowWithPath("/feed/game");
    }
    #endregion

    #region public StartRecording(float delay)
    public void StartRecording(float delay)
    {
        // Invoke finds the method by name after delay seconds; calling again before it fires
        // schedules a second call.
        Invoke("DelayedStartRecording", delay);
    }// End of function StartRecording
    #endregion

    void DelayedStartRecording()
    {
        // The face cam starts only when the player opted in and the device supports it, and it
        // starts before the recording itself.
        if (ObscuredPrefs.GetBool("UseFaceCam") && Everyplay.FaceCamIsVideoRecordingSupported())
        {
            Everyplay.FaceCamSetPreviewVisible(false);
            Everyplay.FaceCamStartSession();
        }

        Everyplay.StartRecording();
    }

    #region public StopRecording(float delay)
    public void StopRecording(float delay)
    {
        Invoke("DelayedStopRecording", delay);
    }// End of function StopRecording
    #endregion

    void DelayedStopRecording()
    {
        if (Everyplay.IsRecording())
        {
            Everyplay.StopRecording();
        }
        
        // The recording is stopped only if one is running; the face-cam stop depends on the pref
        // alone.
        if (ObscuredPrefs.GetBool("UseFaceCam"))
        {
            Everyplay.FaceCamStopSession();
        }
    }

    #region public void ShareReplay()
    public void ShareReplay()
    {
        SetMetadata();

        Everyplay.ShowSharingModal();
    }
    #endregion

    void SetMetadata()
    {
        int score = GameController.GetInstance().GetScore();
        Everyplay.SetMetadata("Score", score);

        // Falls back to a single space when CurrentPlayer has no entry.
        string teamName = " ";
        if (names.ContainsKey(ObscuredPrefs.GetString("CurrentPlayer")))
        {
            teamName = names[ObscuredPrefs.GetString("CurrentPlayer")];
        }

        Everyplay.SetMetadata("Team", teamName);

    }

    public void EnableAutoRecording()
    {
        ObscuredPrefs.SetBool("DisableRecording", false);
    }

    public void DisableAutoRecording()
    {
        ObscuredPrefs.SetBool("DisableRecording", true);
    }

    #region facecam
        
        public void EnableFaceCam()
        {
            // With permission already granted the pref is set now. Otherwise only a request is
            // made, and the grant callback below just logs, so the pref is set on a later call.
            if (Everyplay.FaceCamIsRecordingPermissionGranted())
            {
                ObscuredPrefs.SetBool("UseFaceCam", true);
            }
            else
            {
                Everyplay.FaceCamRequestRecordingPermission();
            }
        }

        public void DisableFaceCam()
        {
            ObscuredPrefs.SetBool("UseFaceCam", false);
        }

        private void CheckForRecordingPermission(bool granted)
        {
            if (granted == true)
            {
                Debug.Log("Microphone access was granted");
            }
            else
            {
                Debug.Log("Microphone access was DENIED");
            }
        }

    #endregion

    #region Record button

    public void OnReadyForRecording(bool enabled)
    {
        if (enabled)
        {
        }
    }

    #endregion

}
