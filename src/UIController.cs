/*
 * Controls which UI canvases are visible across the menu, player-select, in-game and game-over
 * screens, and turns the Escape key into an action that depends on the screen. Show and hide
 * requests go through ShowCanvas and the HideCanvas coroutine, which fire Intro/Outro triggers and
 * wait half a second before deactivating. The shared canvasShownAgain field lets a re-show cancel
 * a hide that is still pending. Awake puts the canvases in a known state, registers the static
 * instance and opens the main menu, while Update sends each frame's Escape press through
 * HandleBackButton.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIController : MonoBehaviour{
	/// <summary>
	/// Read once in Awake: if it is set before this controller wakes, player select opens over the
	/// main menu and the flag is cleared, so it acts once for each time it is set.
	/// </summary>
	public static bool IsPlayerSelectionNeeded;
	public GameObject uiMainMenu;
	public GameObject uiPlayerSelect;
	public GameObject uiPlayerSelectCollege;
	public GameObject uiOptions;
	public GameObject uiGameOver;
	public GameObject uiInGame;
	public GameObject uiTackled;
	public GameObject uiScore;
	public GameObject uiPause;
	public GameObject uiRetry;
	public GameObject uiSlowMoSkills;
	public GameObject uiLoadingIAP;
	public GameObject uiQuit;
	public GameObject uiUpdate;
	public GameObject uiSkillTutorial;
	public GameObject uiChallangeKick;
	public GameObject uiGiftCollege;
	/// <summary>
	/// Holds the last canvas shown with animation; a HideCanvas coroutine still waiting on that
	/// same canvas leaves it active. It is cleared 0.5 s after the show.
	/// </summary>
	private GameObject canvasShownAgain;

	[Header("Back Button only Objects")]
	public GameObject noAdError;
	public GameObject customize;
	public GameObject unlockAll;
	public GameObject boost;
	public GameObject customizeCollege;
	public GameObject unlockAllCollege;
	public GameObject boostCollege;

	private static UIController Instance = null;

	void Awake() {
		Instance = this;

		// start everything inactive except for the MainMenu UI
		uiOptions.SetActive(false);
		// Canvases not set here, such as player select, update and skill tutorial, keep whatever
		// active state the scene gives them; slow-mo skills starts active.
		uiGameOver.SetActive(false);
		uiInGame.SetActive(false);
		uiTackled.SetActive(false); 
		uiScore.SetActive(false);
		uiPause.SetActive(false);
		uiRetry.SetActive(false);
		uiLoadingIAP.SetActive(false);
		uiSlowMoSkills.SetActive(true);
		uiQuit.SetActive(false);
		uiChallangeKick.SetActive(false);
		uiGiftCollege.SetActive(false);
		ShowMainMenuUI();

		// show update canvas if user has not updated the game yet
		if(!ObscuredPrefs.GetBool("UpdatePopUpSeen")){
			// The flag is stored before the popup opens, so the update popup appears only on a
			// launch that finds the flag false or missing.
			ObscuredPrefs.SetBool("UpdatePopUpSeen", true);
			ShowUpdate();
		}

		// show player select screen the first time user opens the game
		if(IsPlayerSelectionNeeded) {
			ShowPlayerSelect();
			IsPlayerSelectionNeeded = false;
		}
	}

	void Update() {
		HandleBackButton();
	}

	/// <summary>
	/// Unanimated shows only activate the canvas; animated shows also fire Intro and mark the
	/// canvas so that a hide already waiting does not switch it off.
	/// </summary>
	private void ShowCanvas(GameObject canvas, bool isAnimated) {
		if(isAnimated) {
			AnimateIn(canvas);

			// fixes canvas animate issue cause it turns it off after hiding
			canvasShownAgain = canvas;
			// The marker is cleared after 0.5 s, the same delay HideCanvas waits, so only a hide
			// started within the 0.5 s before this show is cancelled. A hide started after the
			// show still completes.
			Invoke("ResetCanvasShownAgain", 0.5f);
		}

		canvas.SetActive(true);
	}

	/// <summary>
	/// Runs only through StartCoroutine. When animated, it fires Outro, waits 0.5 s for the
	/// animation and then deactivates, unless canvasShownAgain says the canvas was shown again
	/// meanwhile. Unanimated hides happen at once.
	/// </summary>
	private IEnumerator HideCanvas(GameObject canvas, bool isAnimated) {
		if(isAnimated) {
			AnimateOut(canvas);

			yield return new WaitForSeconds(0.5f);

			if(canvasShownAgain != canvas) {
				canvas.SetActive(false);
			} else {
				Debug.Log("not hiding canvas cause it has been opened again");
			}
		} else {
			canvas.SetActive(false);
		}
	}

	private void ResetCanvasShownAgain() {
		canvasShownAgain = null;
	}

	/// <summary>
	/// The opposite trigger is reset first so that an Outro queued by a recent hide cannot play
	/// after this Intro. A canvas without an Animator is only logged, and ShowCanvas still
	/// activates it.
	/// </summary>
	private void AnimateIn(GameObject canvas) {
		Animator canvasAnimator = canvas.GetComponent<Animator>();

		if(canvasAnimator == null) {
			Debug.Log("ANIMATOR DOES NOT EXISTS! ATTACH AN ANIMATOR TO THE CANVAS");
			return;
		}
		
		canvasAnimator.ResetTrigger("Outro");
		canvasAnimator.SetTrigger("Intro");
	}

	private void AnimateOut(GameObject canvas) {
		Animator canvasAnimator = canvas.GetComponent<Animator>();

		if(canvasAnimator == null) {
			Debug.Log("ANIMATOR DOES NOT EXISTS! ATTACH AN ANIMATOR TO THE CANVAS");
			return;
		}

		canvasAnimator.ResetTrigger("Intro");
		canvasAnimator.SetTrigger("Outro");
	}

	public void ShowMainMenuUI() {
		ShowCanvas(uiMainMenu, true);

	}

	public void HideMainMenuUI() {
		StartCoroutine(HideCanvas(uiMainMenu, true));
	}

	public void ShowPlayerSelect() {
		ShowCanvas(uiPlayerSelect, true);

		HideMainMenuUI();
	}

	/// <summary>
	/// Returns to the main menu only while GameController reports the game is not over; otherwise
	/// the menu stays hidden.
	/// </summary>
	public void HidePlayerSelect() {
		StartCoroutine(HideCanvas(uiPlayerSelect, true));

		if(!GameController.GetInstance().IsGameOver()){
			ShowMainMenuUI();
		}
	}

	public void ShowPlayerSelectCollege() {
		ShowCanvas(uiPlayerSelectCollege, true);

		HideMainMenuUI();
	}

	public void HidePlayerSelectCollege() {
		StartCoroutine(HideCanvas(uiPlayerSelectCollege, true));

		if(!GameController.GetInstance().IsGameOver()){
			ShowMainMenuUI();
		}
	}

	public void ShowOptions() {
		ShowCanvas(uiOptions, true);
	}

	public void HideOptions() {
		StartCoroutine(HideCanvas(uiOptions, true));
	}

	public void ShowInGameUI() {
		ShowCanvas(uiInGame, true);
	}

	public void HideInGameUI() {
		StartCoroutine(HideCanvas(uiInGame, true));
	}

	public void BumpInGameBar() {
		uiInGame.GetComponent<Animator>().SetTrigger("BumpBar");
	}

	private void BumpInGameScore() {
		uiInGame.GetComponent<Animator>().SetTrigger("BumpScore");
	}

	/// <summary>
	/// The score banner hides itself 1.25 s after appearing, while the in-game score plays its bump
	/// animation.
	/// </summary>
	public void ShowScoreUI() {
		ShowCanvas(uiScore, true);
		Invoke("HideScoreUI", 1.25f);

		BumpInGameScore();
	}

	public void HideScoreUI() {
		StartCoroutine(HideCanvas(uiScore, true));
	}

	public void ShowTackledUI() {
		ShowCanvas(uiTackled, true);
	}

	public void HideTackledUI() {
		StartCoroutine(HideCanvas(uiTackled, false));
	}

	public void ShowRetryUI() {
		ShowCanvas(uiRetry, true);
	}

	public void HideRetryUI() {
		StartCoroutine(HideCanvas(uiRetry, true));
	}

	public void ShowGameOverUI() {
		ShowCanvas(uiGameOver, true);
	}

	public void HideGameOverUI() {
		StartCoroutine(HideCanvas(uiGameOver, true));
	}

	/// <summary>
	/// The pause, slow-mo skills and IAP loading canvases toggle without animation, so they switch
	/// at once and never touch canvasShownAgain.
	/// </summary>
	public void ShowPauseUI() {
		ShowCanvas(uiPause, false);
	}

	public void HidePauseUI() {
		StartCoroutine(HideCanvas(uiPause, false));
	}

	public void ShowSlowMoSkillsUI() {
		ShowCanvas(uiSlowMoSkills, false);
	}

	public void HideSlowMoSkillsUI() {
		StartCoroutine(HideCanvas(uiSlowMoSkills, false));
	}

	public void ShowLoadingIAP() {
		ShowCanvas(uiLoadingIAP, false);
	}

	public void HideLoadingIAP() {
		StartCoroutine(HideCanvas(uiLoadingIAP, false));
	}

	public void ShowSocial() {
		SocialController.GetInstance().ShowLeaderboard();
	}

	/// <summary>
	/// These popups call SetActive directly, bypassing both the animation and the re-show guard.
	/// </summary>
	public void ShowQuit() {
		uiQuit.SetActive (true);
	}

	public void HideQuit() {
		uiQuit.SetActive (false);
	}

	public void ShowUpdate() {
		uiUpdate.SetActive (true);
	}

	public void HideUpdate() {
		uiUpdate.SetActive (false);
	}

	public void ShowChallangeKick() {
		uiChallangeKick.SetActive (true);
	}

	public void HideChallangeKick() {
		uiChallangeKick.SetActive (false);
	}

	public void ShowSkillTutorial() {
		uiSkillTutorial.SetActive(true);

		ObscuredPrefs.SetBool("TutorialSeen", true);
	}

	public void HideSkillTutorial() {
		uiSkillTutorial.SetActive(false);
	}

	public void ShowGiftCollege() {
		uiGiftCollege.SetActive(true);
	}

	public void HideGiftCollege() {
		StartCoroutine(HideCanvas(uiGiftCollege, true));
	}

	/// <summary>
	/// Acts on the first active canvas in this chain, so the order sets the priority. Overlays such
	/// as quit and IAP loading close before the screens beneath them, and player-select sub-panels
	/// close before the screen itself. A click sound plays on every press.
	/// </summary>
	private void HandleBackButton() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			AudioManager.GetInstance().PlayButtonClick();

			// manipulate the visible canvas according to it's functionality
			if(uiQuit.activeSelf) {
				HideQuit();
			} else if(uiLoadingIAP.activeSelf) {
				HideLoadingIAP();
			} else if(uiPlayerSelect.activeSelf) {
				if(customize.activeSelf) {
					UIPlayerSelect.GetInstance().EndCustomizationButton();
				} else if(unlockAll.activeSelf) {
					UIPlayerSelect.GetInstance().HideUnlockAll();
				} else if(boost.activeSelf) {
					UIPlayerSelect.GetInstance().HideBoost();
				} else {
					HidePlayerSelect();
				}
			} else if(uiPlayerSelectCollege.activeSelf) {
				if(customizeCollege.activeSelf) {
					UIPlayerSelect.GetInstanceCollege().EndCustomizationButton();
				} else if(unlockAllCollege.activeSelf) {
					UIPlayerSelect.GetInstanceCollege().HideUnlockAll();
				} else if(boostCollege.activeSelf) {
					UIPlayerSelect.GetInstanceCollege().HideBoost();
				} else {
					HidePlayerSelectCollege();
				}
			} else if(uiGameOver.activeSelf) {
				Application.LoadLevel(Application.loadedLevel);
			} else if(uiSkillTutorial.activeSelf) {
				HideSkillTutorial();
			} else if(uiOptions.activeSelf) {
				HideOptions();
			} else if(uiGiftCollege.activeSelf) {
				HideGiftCollege();
			} else if (uiMainMenu.activeSelf) {
				// The main menu is checked after options, tutorial and gift, so those close first
				// while the menu stays behind them; only a bare menu offers to quit.
				ShowQuit();
			} else if (uiTackled.activeSelf) {
				// On the tackled screen, Escape first dismisses the no-ad error if it is showing;
				// otherwise it ends the run.
				if(noAdError.activeSelf){
					noAdError.SetActive(false);
				} else {
					GameController.GetInstance().GameOver();
				}
			} else if(uiRetry.activeSelf) {
				UnityAndroidExtras.instance.makeToast("Back button is not available on this screen", 0);
			} else if(uiPause.activeSelf) {
				// Pause is tested before in-game, so when both are active Escape resumes the game
				// instead of pausing it again.
				GameController.GetInstance().UnpauseGame();
			} else if(uiInGame.activeSelf) {
				GameController.GetInstance().PauseGame();
			} else {
				Debug.Log("Something is not right");
				ShowMainMenuUI();
			}
		}
	}

	/// <summary>
	/// Pauses the game when the app goes to the background during play, unless the tackled, retry,
	/// pause, game-over or tutorial canvas is already showing.
	/// </summary>
	void OnApplicationPause(bool isPaused) {
		if (isPaused && uiInGame.activeSelf
		    && !uiTackled.activeSelf && !uiRetry.activeSelf
		    && !uiPause.activeSelf && !uiGameOver.activeSelf && !uiSkillTutorial.activeSelf) {
			GameController.GetInstance().PauseGame();
		}
	}

	
	/// <summary>
	/// Returns the instance registered by the latest Awake, or null before any has run.
	/// </summary>
	public static UIController GetInstance() {
		return Instance;
	}
}
