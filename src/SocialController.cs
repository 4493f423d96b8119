/*
 * Links saved progress to Google Play Games: one instance survives scene loads, activates the
 * platform, signs the user in, and mirrors the HighScore and TotalScore values and team-unlock
 * flags kept in ObscuredPrefs to leaderboards and achievements. The CanceledLogin flag carries the
 * result of automatic sign-in between launches, and Awake reads it to decide whether to try again.
 * UpdateLeaderboards and CheckAchievements send nothing unless the user is already authenticated,
 * so they can be called at any time. ShowLeaderboard, ShowAchievements and LogIn instead start a
 * sign-in when needed, and a failed sign-in in any of them shows the same alert.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class SocialController : MonoBehaviour {

    //OUR LEADERBOARDS AND ACHIEVEMENTS IDs
    const string leaderboardIDbest = "YOUR_LEADERBOARD_ID_BEST"; //best run
    const string leaderboardIDtotal = "YOUR_LEADERBOARD_ID_TOTAL"; //total touchdowns
    /// <summary>
    /// Each achievement constant shares its name with the team key in ObscuredPrefs that
    /// CheckAchievements tests before reporting it.
    /// </summary>
    const string buffalo = "YOUR_ACHIEVEMENT_ID_BUFFALO";
    const string miami = "YOUR_ACHIEVEMENT_ID_MIAMI";
    const string newengland = "YOUR_ACHIEVEMENT_ID_NEWENGLAND";
    const string newyork1 = "YOUR_ACHIEVEMENT_ID_NEWYORK1";
    const string newyork2 = "YOUR_ACHIEVEMENT_ID_NEWYORK2";
    const string baltimore = "YOUR_ACHIEVEMENT_ID_BALTIMORE";
    const string cincinnati = "YOUR_ACHIEVEMENT_ID_CINCINNATI";
    const string cleveland = "YOUR_ACHIEVEMENT_ID_CLEVELAND";
    const string pittsburgh = "YOUR_ACHIEVEMENT_ID_PITTSBURGH";
    const string huston = "YOUR_ACHIEVEMENT_ID_HUSTON";
    const string indianapolis = "YOUR_ACHIEVEMENT_ID_INDIANAPOLIS";
    const string jacksonville = "YOUR_ACHIEVEMENT_ID_JACKSONVILLE";
    const string tennessee = "YOUR_ACHIEVEMENT_ID_TENNESSEE";
    const string denver = "YOUR_ACHIEVEMENT_ID_DENVER";
    const string kansas = "YOUR_ACHIEVEMENT_ID_KANSAS";
    const string oakland = "YOUR_ACHIEVEMENT_ID_OAKLAND";
    const string sandiego = "YOUR_ACHIEVEMENT_ID_SANDIEGO";
    const string dallas = "YOUR_ACHIEVEMENT_ID_DALLAS";
    const string philadelphia = "YOUR_ACHIEVEMENT_ID_PHILADELPHIA";
    const string washington = "YOUR_ACHIEVEMENT_ID_WASHINGTON";
    const string chicago = "YOUR_ACHIEVEMENT_ID_CHICAGO";
    const string detroit = "YOUR_ACHIEVEMENT_ID_DETROIT";
    const string greenbay = "YOUR_ACHIEVEMENT_ID_GREENBAY";
    const string minnesota = "YOUR_ACHIEVEMENT_ID_MINNESOTA";
    const string atlanta = "YOUR_ACHIEVEMENT_ID_ATLANTA";
    const string carolina = "YOUR_ACHIEVEMENT_ID_CAROLINA";
    const string neworlean = "YOUR_ACHIEVEMENT_ID_NEWORLEAN";
    const string tampabay = "YOUR_ACHIEVEMENT_ID_TAMPABAY";
    const string arizona = "YOUR_ACHIEVEMENT_ID_ARIZONA";
    const string stlouis = "YOUR_ACHIEVEMENT_ID_STLOUIS";
    const string sanfrancisco = "YOUR_ACHIEVEMENT_ID_SANFRANCISCO";
    const string seattle = "YOUR_ACHIEVEMENT_ID_SEATTLE";
    const string tdhero = "YOUR_ACHIEVEMENT_ID_TDHERO"; //SECRET TEAM!

    /// <summary>
    /// Set by the first instance to run Awake; later copies never replace it.
    /// </summary>
    private static SocialController instance;

	void Awake () {
		// A later copy destroys its own object, so the first instance is the one kept across scene
		// loads.
		if(instance != null) {
			Destroy(gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
        // This runs in every copy, including one being destroyed, because Destroy takes effect
        // only at the end of the frame; activation routes the Social calls below to Play Games.
        PlayGamesPlatform.Activate();
        // Once a sign-in fails, automatic sign-in stays off until a later Auth or LogIn succeeds;
        // the Show methods do not clear the flag.
        if(!Social.localUser.authenticated && !ObscuredPrefs.GetBool ("CanceledLogin")){
            Auth();
		}
	}
    /// <summary>
    /// Starts an asynchronous sign-in, and CanceledLogin keeps its old value until the callback
    /// runs.
    /// </summary>
    private void Auth()
    {
        // authenticate user:
        Social.localUser.Authenticate((bool success) =>
                                      {
                                          if (success)
                                          {
                                              Debug.Log("You've logged in");
                                              ObscuredPrefs.SetBool ("CanceledLogin", false);
                                          } else
                                          {
                                              Debug.Log("You've failed to log in");
                                              ShowNativeAuthError();
                                              ObscuredPrefs.SetBool ("CanceledLogin", true);
                                          }
                                      });
    }

    /// <summary>
    /// Passes the message and button label to UnityAndroidExtras.instance.alert; every failed
    /// sign-in path in this class calls it.
    /// </summary>
    private void ShowNativeAuthError () {
		UnityAndroidExtras.instance.alert ("Failed to sign in. Please check your network connection and try again", "OK");
    }

    /// <summary>
    /// Reports HighScore and TotalScore as stored at call time, so it must run after those keys
    /// include the latest run.
    /// </summary>
    public void UpdateLeaderboards () {
        if (Social.localUser.authenticated) {
            Debug.Log("Reporting scores to leaderboard");
            // Leaderboard scores are longs; the int read from ObscuredPrefs widens without loss.
            ReportScore (ObscuredPrefs.GetInt ("HighScore"), leaderboardIDbest); //update best score
            ReportScore (ObscuredPrefs.GetInt ("TotalScore"), leaderboardIDtotal); //update total touchdowns
        } else {
            Debug.Log("Cannot report score to leaderboard. User not authenticated");
        }
    }

    /// <summary>
    /// Every team already unlocked is reported on each call, not only new ones; when the user is
    /// not signed in, nothing is reported or logged.
    /// </summary>
    public void CheckAchievements () {
        //CHECK ACHIEVEMENTS AND UNLOCK THEM IN GPGS
        if (Social.localUser.authenticated) {
            Debug.Log("user authenticated, checking achievements!");
            // A missing key reads as false, so teams that were never unlocked are skipped.
            if (ObscuredPrefs.GetBool ("buffalo")) {
                UnlockAchievement (buffalo);
            }
            if (ObscuredPrefs.GetBool ("miami")) {
                UnlockAchievement (miami);
            }
            if (ObscuredPrefs.GetBool ("newengland")) {
                UnlockAchievement (newengland);
            }
            if (ObscuredPrefs.GetBool ("newyork1")) {
                UnlockAchievement (newyork1);
            }
            if (ObscuredPrefs.GetBool ("newyork2")) {
                UnlockAchievement (newyork2);
            }
            if (ObscuredPrefs.GetBool ("baltimore")) {
                UnlockAchievement (baltimore);
            }
            if (ObscuredPrefs.GetBool ("cincinnati")) {
                UnlockAchievement (cincinnati);
            }
            if (ObscuredPrefs.GetBool ("cleveland")) {
                UnlockAchievement (cleveland);
            }
            if (ObscuredPrefs.GetBool ("pittsburgh")) {
                UnlockAchievement (pittsburgh);
            }
            if (ObscuredPrefs.GetBool ("huston")) {
                UnlockAchievement (huston);
            }
            if (ObscuredPrefs.GetBool ("indianapolis")) {
                UnlockAchievement (indianapolis);
            }
            if (ObscuredPrefs.GetBool ("jacksonville")) {
                UnlockAchievement (jacksonville);
            }
            if (ObscuredPrefs.GetBool ("tennessee")) {
                UnlockAchievement (tennessee);
            }
            if (ObscuredPrefs.GetBool ("denver")) {
                UnlockAchievement (denver);
            }
            if (ObscuredPrefs.GetBool ("kansas")) {
                UnlockAchievement (kansas);
            }
            if (ObscuredPrefs.GetBool ("oakland")) {
                UnlockAchievement (oakland);
            }
            if (ObscuredPrefs.GetBool ("sandiego")) {
                UnlockAchievement (sandiego);
            }
            if (ObscuredPrefs.GetBool ("dallas")) {
                UnlockAchievement (dallas);
            }
            if (ObscuredPrefs.GetBool ("philadelphia")) {
                UnlockAchievement (philadelphia);
            }
            if (ObscuredPrefs.GetBool ("washington")) {
                UnlockAchievement (washington);
            }
            if (ObscuredPrefs.GetBool ("chicago")) {
                UnlockAchievement (chicago);
            }
            if (ObscuredPrefs.GetBool ("detroit")) {
                UnlockAchievement (detroit);
            }
            if (ObscuredPrefs.GetBool ("greenbay")) {
                UnlockAchievement (greenbay);
            }
            if (ObscuredPrefs.GetBool ("minnesota")) {
                UnlockAchievement (minnesota);
            }
            if (ObscuredPrefs.GetBool ("atlanta")) {
                UnlockAchievement (atlanta);
            }
            if (ObscuredPrefs.GetBool ("carolina")) {
                UnlockAchievement (carolina);
            }
            if (ObscuredPrefs.GetBool ("neworlean")) {
                UnlockAchievement (neworlean);
            }
            if (ObscuredPrefs.GetBool ("tampabay")) {
                UnlockAchievement (tampabay);
            }
            if (ObscuredPrefs.GetBool ("arizona")) {
                UnlockAchievement (arizona);
            }
            if (ObscuredPrefs.GetBool ("stlouis")) {
                UnlockAchievement (stlouis);
            }
            if (ObscuredPrefs.GetBool ("sanfrancisco")) {
                UnlockAchievement (sanfrancisco);
            }
            if (ObscuredPrefs.GetBool ("seattle")) {
                UnlockAchievement (seattle);
            }
            // PlayerUnlocker sets the tdhero key when the Liked flag is true, so this achievement
            // follows that flag rather than a score.
            if (ObscuredPrefs.GetBool ("tdhero")) {
                UnlockAchievement (tdhero);
            }
        }
    }

	/// <summary>
	/// Reports 100 percent progress, which completes the achievement in one call; the callback only
	/// logs, so a failed report is not retried here.
	/// </summary>
	public void UnlockAchievement (string achievementID) {
		Social.ReportProgress (achievementID, 100.0, (bool result) =>  {
			if (result) {
				Debug.Log("Successfully reported achievement progress " + achievementID);
			} else {
				Debug.Log("Failed to report achievement " + achievementID);
			}
		});
	}

	/// <summary>
	/// The callback logs the score passed to this call, even when several reports are in flight at
	/// once.
	/// </summary>
	public void ReportScore (long score, string leaderboardID) {
		Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
		Social.ReportScore (score, leaderboardID, (bool success) => {
			Debug.Log(success ? "Reported score successfully" : "Failed to report score");
			Debug.Log("Reported Score: " + score);
		});
	}

	/// <summary>
	/// When not signed in, this starts a sign-in regardless of CanceledLogin and opens the
	/// leaderboard only if it succeeds.
	/// </summary>
	public void ShowLeaderboard () {
		if (Social.localUser.authenticated) {
			PlayGamesPlatform.Instance.ShowLeaderboardUI();
		} else {
			// authenticate user:
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					PlayGamesPlatform.Instance.ShowLeaderboardUI();
				} else {
					// A failure here shows the alert but does not set CanceledLogin.
					ShowNativeAuthError();
				}
			});
		}
	}

	/// <summary>
	/// Same flow as ShowLeaderboard, but it opens the achievements screen.
	/// </summary>
	public void ShowAchievements () {
		if (Social.localUser.authenticated) {
			PlayGamesPlatform.Instance.ShowAchievementsUI();
		} else {
			// authenticate user:
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					PlayGamesPlatform.Instance.ShowAchievementsUI();
				} else {
					ShowNativeAuthError();
				}
			});
		}
	}

	/// <summary>
	/// Explicit sign-in for a user action, attempted regardless of CanceledLogin.
	/// </summary>
	public void LogIn () {
		// authenticate user:
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log("You've logged in");
				ObscuredPrefs.SetBool ("CanceledLogin", false);
			} else {
				// Unlike Auth, a failure here leaves CanceledLogin as it was, so automatic sign-in
				// on launch keeps its previous setting.
				Debug.Log("You've failed to log in");
				ShowNativeAuthError();
			}
		});
	}

	/// <summary>
	/// Signs out of Play Games without changing CanceledLogin.
	/// </summary>
	public void LogOut () {
		PlayGamesPlatform.Instance.SignOut ();
	}

	/// <summary>
	/// Returns null until an instance has run Awake.
	/// </summary>
	public static SocialController GetInstance () {
		return instance;
	}
}
