using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Runs one play of the main scene: start, pause, touchdowns, the tackle that ends the play and the
/// game over that saves the run. The instance is overwritten on each Awake, so a reloaded scene
/// starts a new run.
/// </summary>
public class GameController : MonoBehaviour{
	public static bool isGameStarted;

	const float START_RECORDING_DELAY = 1f;

	/// <summary>
	/// Touchdowns with the current team for badge levels 1 to 5 (mvp, superstar, champion, legend,
	/// hall of fame); the last matches PlayerUnlocker's hall of fame at 100.
	/// </summary>
	static readonly int[] badgeTouchdowns = { 20, 40, 60, 80, 100 };

	private static GameController Instance;

	private int score;
	private bool gameOver;
	private int badgeAchievedThisRun;

	void Awake() {
		Instance = this;
		// The flag is static, so it would otherwise survive the scene reload that starts a new run.
		isGameStarted = false;
	}

	public GameObject GetPlayer() {
		return PlayerController.GetInstance().gameObject;
	}

	public void StartGame() {
		isGameStarted = true;

		UIController.GetInstance().HideMainMenuUI();
		UIController.GetInstance().ShowInGameUI();
		CameraAnimation.GetInstance().AnimateStartGame();

		if(!ObscuredPrefs.GetBool("DisableRecording")) {
			EveryplayController.GetInstance().StartRecording(START_RECORDING_DELAY);
		}

		AudioManager.GetInstance().PlayWhistle();
	}

	/// <summary>
	/// Only a live run pauses: the pause button is still on screen after a tackle, and the back key
	/// there ends the run before it would close a pause screen.
	/// </summary>
	public void PauseGame() {
		if(!isGameStarted) {
			return;
		}
		Time.timeScale = 0f;
		UIController.GetInstance().ShowPauseUI();
		AudioManager.GetInstance().PauseMute();
	}

	public void UnpauseGame() {
		Time.timeScale = 1f;
		UIController.GetInstance().HidePauseUI();
		AudioManager.GetInstance().PauseUnmute();
	}

	/// <summary>
	/// Called by PlayerController when it enters the end zone while the run is on.
	/// </summary>
	public void Touchdown() {
		score++;
		Debug.Log("Touchdown! Score: " + score);

		UIController.GetInstance().ShowScoreUI();
		AudioManager.GetInstance().PlayTouchdown();
	}

	/// <summary>
	/// Called by PlayerController when a defender hits it; the play ends here, the run is saved only
	/// by GameOver.
	/// </summary>
	public void Tackle() {
		isGameStarted = false;
		Debug.Log("Tackled");

		UIController.GetInstance().ShowTackledUI();
		AudioManager.GetInstance().PlayCollision();
		CameraFollow.GetInstance().CenterCameraOnFight();
	}

	/// <summary>
	/// Saves the run before the unlock checks, which read the saved totals and last-run scores.
	/// </summary>
	public void GameOver() {
		if(gameOver) {
			return;
		}
		gameOver = true;
		Debug.Log("Game over. Score: " + score);

		ObscuredPrefs.SetInt("GamesPlayed", ObscuredPrefs.GetInt("GamesPlayed") + 1);
		ObscuredPrefs.SetInt("TotalScore", ObscuredPrefs.GetInt("TotalScore") + score);
		ObscuredPrefs.SetInt("HighScore", Mathf.Max(ObscuredPrefs.GetInt("HighScore"), score));
		ObscuredPrefs.SetInt("LastLastRunScore", ObscuredPrefs.GetInt("LastRunScore"));
		ObscuredPrefs.SetInt("LastRunScore", score);
		ObscuredPrefs.SetInt("GiftTDs", ObscuredPrefs.GetInt("GiftTDs") + score);

		PlayerUnlocker.GetInstance().CheckTeamUnlocks();
		// Adds this run's score to the current team's touchdowns, which the badge check reads.
		PlayerUnlocker.GetInstance().CheckAwayUnlocks();
		CheckBadge();

		SocialController.GetInstance().UpdateLeaderboards();
		SocialController.GetInstance().CheckAchievements();
		EveryplayController.GetInstance().StopRecording(EveryplayController.STOP_DELAY);

		UIController.GetInstance().HideTackledUI();
		UIController.GetInstance().HideInGameUI();
		UIController.GetInstance().ShowGameOverUI();
		AudioManager.GetInstance().PlayGameOver();
	}

	/// <summary>
	/// The level is the number of thresholds reached; only a rise above the saved level is saved and
	/// counts for this run.
	/// </summary>
	void CheckBadge() {
		string team = ObscuredPrefs.GetString("CurrentPlayer");
		int touchdowns = ObscuredPrefs.GetInt("Touchdowns" + team);

		int level = 0;
		for(int i = 0; i < badgeTouchdowns.Length; i++) {
			if(touchdowns >= badgeTouchdowns[i]) {
				level++;
			}
		}

		if(level > ObscuredPrefs.GetInt(team + "Badge")) {
			ObscuredPrefs.SetInt(team + "Badge", level);
			badgeAchievedThisRun = level;
			Debug.Log("New badge for " + team + ": " + level);
		}
	}

	public int GetBadgeAchievedThisRun() {
		return badgeAchievedThisRun;
	}

	public int GetScore() {
		return score;
	}

	public bool IsGameOver() {
		return gameOver;
	}

	public static GameController GetInstance() {
		return Instance;
	}
}
