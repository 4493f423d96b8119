/*
 * Fills the game-over screen each time it is enabled. It shows the best and current score, a rate
 * prompt on some runs, the purchase or promo button, a badge or the default title, and a pro or
 * college frame. The other public methods are button handlers that hand off to other singletons,
 * reload the scene or open store pages.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIGameOver : MonoBehaviour {

	public Text scoreBest;
	public Text scoreTouchdowns;
	public GameObject ratePopUp;
	public GameObject shareReplay;
	public GameObject removeAds;
	public GameObject moreGames;
	public GameObject achievements;

	public GameObject getUp;
	public GameObject badge;
	public Image badgeImage;
	public Sprite[] badgeSprites;

	public Image frameImage;
	public Image frameRateImage;

	public Sprite bgPro;
	public Sprite bgCollege;

	private void OnEnable() {
		
		UpdateScoreboard();
		CheckRateConditions();
		SetButtons();
		SetTitle();
		SetBackground();
		
	}

	void CheckRateConditions() {
		
		// The prompt appears when GamesPlayed leaves a remainder of 4 when divided by 13 (games 4,
		// 17, 30 and so on), until Rate stores the Rated flag.
		if (ObscuredPrefs.GetInt("GamesPlayed") % 13 == 4 && !ObscuredPrefs.GetBool("Rated")) {
			
			ShowRatePopUp();
			
		}
		
	}

	void UpdateScoreboard() {
		
		scoreBest.text = ObscuredPrefs.GetInt("HighScore").ToString();
		scoreTouchdowns.text = GameController.GetInstance().GetScore().ToString();
		
	}
	
	void SetButtons() {
		
		// With recording disabled, the share button stays visible but cannot be clicked.
		if (ObscuredPrefs.GetBool("DisableRecording")) {
			
			shareReplay.GetComponent<Button>().interactable = false;
			
		}
		
		// Remove ads and more games swap places, so once ads are removed only more games is shown.
		if (ObscuredPrefs.GetBool("AdsRemoved")) {
			
			removeAds.SetActive(false);
			moreGames.SetActive(true);
			
		} else {
			
			removeAds.SetActive(true);
			moreGames.SetActive(false);
			
		}
		
		// The replay share button is shown, locked above when recording is disabled.
		shareReplay.SetActive(true);
		achievements.SetActive(true);
		
	}

	void SetTitle() {

		int badgeIndex = GameController.GetInstance().GetBadgeAchievedThisRun();

		// Badge index 0 means no badge this run. Otherwise badgeSprites is 0-based, so index 3
		// shows badgeSprites[2].
		if (badgeIndex == 0) {
			
			getUp.SetActive(true);
			badge.SetActive(false);
			
		} else {
			
			getUp.SetActive(false);
			badge.SetActive(true);
			badgeImage.sprite = badgeSprites[badgeIndex - 1];
			
		}

	}

	void SetBackground() {
		
		if (PlayerController.GetInstance().GetIsCollege()) {
			
			frameImage.sprite = bgCollege;
			frameRateImage.sprite = bgCollege;
			
		} else {
			
			frameImage.sprite = bgPro;
			frameRateImage.sprite = bgPro;
			
		}
		
	}

	/// <summary>
	/// BUTTONS
	/// </summary>
	/// 
	
	public void PlayAgain() {

		// Reloads the current scene to start a new run.
		Application.LoadLevel (Application.loadedLevel);

	}

	public void ShowPlayerSelect() {
		
		UIController.GetInstance ().ShowPlayerSelect ();

	}

	public void ShowPlayerSelectCollege() {
		
		UIController.GetInstance ().ShowPlayerSelectCollege ();

	}

	public void ShareNative() {

		Share.GetInstance().ShareScore();

	}

	public void ShareEveryplay() {
		
		// Recording stops before sharing so the replay ends at this point.
		EveryplayController.GetInstance().StopRecording(0f);
		EveryplayController.GetInstance().ShareReplay();
		
	}

	public void RemoveAds() {

		UnibillIntegration.GetInstance ().PurchaseItem ("com.ixbedor.touchdownhero2.removeads");

	}

	public void MoreGames() {
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=sylavan+games");

	}

	public void ShowAchievements() {

		SocialController.GetInstance().ShowAchievements();

	}

	public void ShowLeaderboards() {

		SocialController.GetInstance().ShowLeaderboard();

	}

	void ShowRatePopUp() {
		
		ratePopUp.SetActive(true);
		
	}
	
	public void HideRatePopUp() {
		
		ratePopUp.SetActive(false);
		
	}
	
	public void Rate() {

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixbedor.touchdownhero2");
		// The Rated flag stops future prompts, and Invoke hides the popup half a second later by
		// calling the method by name.
		ObscuredPrefs.SetBool("Rated", true);
		Invoke("HideRatePopUp", 0.5f);
		
	}

}
