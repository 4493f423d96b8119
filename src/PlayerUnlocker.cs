using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using I2.Loc;

/// <summary>
/// Keeps one persistent copy across scene loads; unlock state lives in ObscuredPrefs keyed by team
/// ID, so IDs here must match those keys exactly.
/// </summary>
public class PlayerUnlocker : MonoBehaviour {
	
	private static PlayerUnlocker Instance;
	public UINewBadge uiNewBadge;
	private List<string> unlockedTeams;
	/// <summary>
	/// Order matters: index 0 is "random", indices 1-34 are default through tdhero, and index 35
	/// onward are college teams; GetUnlockedTeamsAmount depends on these boundaries.
	/// </summary>
	public static string[] IDs = {
		"random",

		"default",
		"buffalo",//Bills
		"miami",//Dolphins
		"newengland",//Pats
		"newyork1",//Jets
		"newyork2",//Giants
		"baltimore",//Ravens
		"cincinnati",//Bengals
		"cleveland",//Browns
		"pittsburgh",//Steelers
		"huston",//texans
		"indianapolis",//colts
		"jacksonville",//jags
		"tennessee",//titans
		"denver",//Broncos
		"kansas",//Chiefs
		"oakland",//Raiders
		"sandiego",//Chargers
		"dallas",//Cowboys
		"philadelphia",//Eagles
		"washington",//Redskins
		"chicago",//Bears
		"detroit",//Lions
		"greenbay",//Packers
		"minnesota",//Vikings
		"atlanta",//Falcons
		"carolina",//Panthers
		"neworlean",//Saints
		"tampabay",//Buccaneers
		"arizona",//Cardinals
		"stlouis",//Rams
		"sanfrancisco",//49ers
		"seattle",//Seahawks
		//Other
		"tdhero",
		//COLLEGE TEAMS
		"col_notredame",
		"col_alabama",
		"col_clemson",
		"col_lsu",
		"col_ohio",
		"col_michigan",
		"col_texas_longhorns",
		"col_oklahoma",
		"col_nebraska",
		"col_georgia_bulldogs",
		"col_auburn",
		"col_ucla",
		"col_florida",
		"col_texas_christian",
		"col_georgia_tech",
		"col_kansas",
		"col_wisconsin",
		"col_u_miss",
		"col_missisippi",
		"col_missouri",
		"col_arizona_st",
		"col_louisville",
		"col_boise",
		"col_utah",
		"col_oregon",
		"col_arizona",
		"col_southern_cali",
		"col_minnesota"
	};

	void Awake () {
		// A second copy arriving with a reloaded scene destroys itself so unlock checks run only
		// once per launch.
		if(Instance != null) {
			Destroy(gameObject);
		} else {
			Instance = this;
			DontDestroyOnLoad(gameObject);
			HandleFirstLaunchUnlocks ();
		}
	}

	void Start () {
		BugfixUnlockTwiceInARow ();
	}

	/// <summary>
	/// Runs once per install; the flag stops random and default from being re-marked as new on
	/// later launches.
	/// </summary>
	void HandleFirstLaunchUnlocks () {
		if (!ObscuredPrefs.GetBool ("FirstLaunchUnlocks")) {
			UnlockTeam ("random");//give players the random team
			UnlockTeam("default");//give players the default team
			ObscuredPrefs.SetBool ("FirstLaunchUnlocks", true);
		}
	}

	/// <summary>
	/// Runs once: copies HighScore into both last-run slots so teams needing a score twice in a row
	/// can unlock from the existing best score.
	/// </summary>
	void BugfixUnlockTwiceInARow () {
		if (!ObscuredPrefs.GetBool ("BugfixUnlock")) {//BUGFIX FOR UNLOCKING TWICE IN A ROW
			int leftoverScore = ObscuredPrefs.GetInt ("HighScore");
			ObscuredPrefs.SetInt ("LastRunScore", leftoverScore);
			ObscuredPrefs.SetInt ("LastLastRunScore", leftoverScore);
			// Must come after both last-run scores are set, or the twice-in-a-row checks read old
			// values.
			CheckTeamUnlocks ();
			Debug.Log ("Checked team unlocks after update");
			ObscuredPrefs.SetBool ("BugfixUnlock", true);
			// A HighScore of zero unlocks nothing here, so the badge refresh is skipped.
			if (ObscuredPrefs.GetInt ("HighScore") > 0) {
				uiNewBadge.UpdateBadgeVisibility ();
			}
		}
	}

	void LockAll () {
        Debug.Log("Locking all teams and uniforms");
        Unibiller.clearTransactions();
        // Wipes every saved key, including FirstLaunchUnlocks, so random and default are granted
        // again on the next launch.
        ObscuredPrefs.DeleteAll();
        PlayerPrefs.DeleteAll();
	}

	public void UnlockAll () {
		Debug.Log ("Unlocking all teams and uniforms");
		ObscuredPrefs.SetBool ("AdsRemoved", true);
		// Loops over every ID, so "random" also gets an away flag and counts in
		// GetUnlockedAwaysAmount.
		for (int i = 0; i < IDs.Length; i++) {
			UnlockTeam (IDs [i], i >= 35);
			UnlockAway (IDs [i]);
		}
	}

	public void CheckTeamUnlocks () {
		//best score, total score, games played, score x 2 in a row
		CheckTeam ("philadelphia", 2, 0, 0, 0);
		// Arguments are best score, total score, games played, score twice in a row; zero disables
		// that condition and any one met unlocks.
		CheckTeam ("washington", 4, 0, 0, 0);
		CheckTeam ("atlanta", 5, 15, 0, 0);
		CheckTeam ("carolina", 6, 30, 0, 0);
		CheckTeam ("stlouis", 7, 50, 0, 0);

		CheckTeam ("tampabay", 0, 0, 0, 5);

		CheckTeam ("neworlean", 8, 100, 0, 0);
		CheckTeam ("tennessee", 9, 125, 0, 0);

		CheckTeam ("jacksonville", 0, 0, 0, 7);

		CheckTeam ("huston", 10, 150, 0, 0);
		CheckTeam ("indianapolis", 11, 200, 0, 0);
		CheckTeam ("pittsburgh", 13, 250, 0, 0);

		CheckTeam ("dallas", 0, 0, 0, 10);

		CheckTeam ("sandiego", 14, 300, 0, 0);
		CheckTeam ("oakland", 15, 350, 0, 0);

		CheckTeam ("kansas", 0, 0, 0, 12);

		CheckTeam ("newyork1", 0, 0, 0, 13);
		CheckTeam ("buffalo", 17, 400, 0, 0);
		CheckTeam ("miami", 18, 450, 0, 0);

		CheckTeam ("cincinnati", 0, 0, 0, 17);

		CheckTeam ("baltimore", 19, 500, 0, 0);

		CheckTeam ("chicago", 0, 0, 25, 0);
		CheckTeam ("newyork2", 0, 0, 50, 0);
		CheckTeam ("detroit", 0, 0, 75, 0);
		CheckTeam ("greenbay", 0, 0, 100, 0);
		CheckTeam ("seattle", 0, 0, 150, 0);
		CheckTeam ("minnesota", 0, 0, 200, 0);
		CheckTeam ("sanfrancisco", 0, 0, 250, 0);

		CheckTeam ("newengland", 20, 550, 0, 0);

		CheckTeam ("arizona", 0, 0, 300, 0);
		CheckTeam ("denver", 0, 0, 350, 0);
		CheckTeam ("cleveland", 0, 0, 400, 0);
		// All requirements are zero, so only the Liked flag inside CheckTeam can unlock this team.
		CheckTeam ("tdhero", 0, 0, 0, 0);
	}

	void CheckTeam (string ID, int bestReq, int totalReq, int gamesPlayedReq, int scoreTwiceInARow) {
		// Teams already unlocked are skipped, so an unlock is not flagged as new again.
		if (!ObscuredPrefs.GetBool (ID)) {
			if (bestReq > 0 && ObscuredPrefs.GetInt ("HighScore") >= bestReq) {
				UnlockTeam (ID);
			} else if (totalReq > 0 && ObscuredPrefs.GetInt ("TotalScore") >= totalReq) {
				UnlockTeam (ID);
			} else if (gamesPlayedReq > 0 && ObscuredPrefs.GetInt ("GamesPlayed") >= gamesPlayedReq) {
				UnlockTeam (ID);
			} else if (scoreTwiceInARow > 0) {
				Debug.Log ("Checking twice in a row unlock for ID: " + ID);
				Debug.Log ("Last Score: " + ObscuredPrefs.GetInt ("LastRunScore"));
				Debug.Log ("Las last score: " + ObscuredPrefs.GetInt ("LastLastRunScore"));

					if ((ObscuredPrefs.GetInt ("LastRunScore") >= scoreTwiceInARow) &&
					(ObscuredPrefs.GetInt ("LastLastRunScore") >= scoreTwiceInARow)) {
					UnlockTeam (ID);
				}
			}
			if (ID == "tdhero") {
				if (ObscuredPrefs.GetBool ("Liked")) {
					UnlockTeam (ID);
				}
			}
		}
	}

	public void CheckAwayUnlocks () {
		int hofTouchdowns = 100;
		int defaultTouchdowns = 15;

		string currentTeam = ObscuredPrefs.GetString ("CurrentPlayer");

		//update total touchdowns for current team
		ObscuredPrefs.SetInt ("Touchdowns" + currentTeam, ObscuredPrefs.GetInt ("Touchdowns" + currentTeam) + GameController.GetInstance ().GetScore ());

		// The default team needs 15 touchdowns for its away uniform; every other team needs 100.
		if (currentTeam == "default") {
			if (ObscuredPrefs.GetInt ("Touchdowns" + currentTeam) >= defaultTouchdowns 
				&& !ObscuredPrefs.GetBool (currentTeam + "_away_unlocked")) {
				UnlockAway (currentTeam);
			}

		} else {
			if (ObscuredPrefs.GetInt ("Touchdowns" + currentTeam) >= hofTouchdowns 
				&& !ObscuredPrefs.GetBool (currentTeam + "_away_unlocked")) {
				UnlockAway (currentTeam);
			}
		}
	}

	//ID - ID of team to unlock
	//isCollege - if team is a college team

	public void UnlockTeam (string ID, bool isCollege = false) {
		// The team ID is itself the unlock key read by CheckTeam, CheckAchievements and the count
		// methods.
		ObscuredPrefs.SetBool (ID, true); //unlock team
		ObscuredPrefs.SetBool (ID + "_isNew", true); //mark team as new
		if (isCollege) {
			ObscuredPrefs.SetBool ("NewUnlockCollege", true); //show a new unlock badge on 'NFL ranks' or 'NCAA ranks'
		} else {
			ObscuredPrefs.SetBool ("NewUnlock", true); //show a new unlock badge on 'NFL ranks' or 'NCAA ranks'
		}
		Debug.Log ("Unlocked team: " + ID);
	}

	void UnlockAway (string ID) {
		ObscuredPrefs.SetBool (ID + "_away_unlocked", true); //unlock away uniform
		ObscuredPrefs.SetBool (ID + "_isNewAway", true); //mark away uniform as new
		ObscuredPrefs.SetBool ("NewUnlock", true); //Show a new unlock badge on 'NFL ranks' or 'NCAA ranks'
	}

	/// <summary>
	/// Fixed counts that must follow the IDs table: 34 entries from index 1 to 34 and 28 from index
	/// 35 to the end.
	/// </summary>
	public int GetTeamsAmount (bool college) {
		if (college) {
			return 28; //all college teams
		} else {
			return 34; //all NFL teams includes default and tdhero
		}
	}

	public int GetUnlockedTeamsAmount (bool college) {
		int amount = 0;
		if (college) {
			// Index 35 is the first college ID; "random" at index 0 is counted in neither group.
			for (int i = 35; i < IDs.Length; i++) {
				if (ObscuredPrefs.GetBool (IDs [i])) {
					amount++;
				}
			}
		} else {
			for (int i = 1; i < 35; i++) { //include tdhero - 34
				if (ObscuredPrefs.GetBool (IDs [i])) {
					amount++;
				}
			}
		}
		return amount;
	}

	public int GetUnlockedAwaysAmount () {
		int amount = 0;
		for (int i = 0; i < IDs.Length; i++) {
			if (ObscuredPrefs.GetBool (IDs [i] + "_away_unlocked")) {
				amount++;
			}
		}
		return amount;
	}

	public static PlayerUnlocker GetInstance () {
		return Instance;
	}
}
