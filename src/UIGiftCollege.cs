/*
 * Runs the college gift screen. Once enough touchdowns are reached, the player draws a random
 * still-locked college team, which is unlocked, made the current player and shown with its name,
 * figure and colored particles. Progress lives in ObscuredPrefs: GiftsOpened counts draws and
 * GiftTDs counts touchdowns since the last draw. Each time the screen is enabled it rebuilds the
 * locked list, recomputes the touchdown target and shows one of four panels: locked, ready with
 * ad, draw or done.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIGiftCollege : MonoBehaviour {

	/// <summary>
	/// Set in Awake and returned by GetInstance, so the last instance to wake is the one returned.
	/// </summary>
	private static UIGiftCollege Instance;

	public GameObject stateLocked, stateReadyWithAd, stateDraw, stateDone;
	public GameObject noAdError;

	public GameObject buttonClose;

	public UIMainMenu uiMainMenu;
	public UIPlayerSelect uiPlayerSelectCollege;

	public Text nextGiftAmountText;
	public Text teamNameText;

	public UIFrontPlayerGift playerGift;

	public PlayerSkin playerSkin;

	public BlinkingImage flagBlinking;
	public ParticleSystem[] particles;

	[SerializeField] string[] collegeIDs;
	[SerializeField] List<string> lockedCollegeIDs;

	/// <summary>
	/// Maps the IDs at positions 35 to 62 of PlayerUnlocker.IDs to display names. Reward looks
	/// names up here, so a drawn ID must be one of these keys or the dictionary indexer throws.
	/// </summary>
	Dictionary<string, string> collegeTeamNames;

	int touchdownsNeeded;
	string rewardID;

	void Awake() {
		
		Instance = this;
		CreateCollegeTeamNamesDict();

	}

	void OnEnable() {
		
		GetCollegeIDs();
		SetTouchdownsNeeded();
		SetCorrectState();
		CheckCloseButton();
		
	}

	void CheckCloseButton() {
		
		// Close stays hidden until at least one gift has been opened.
		if (ObscuredPrefs.GetInt("GiftsOpened") == 0) {
			
			buttonClose.SetActive(false);
			
		} else {
			
			buttonClose.SetActive(true);
			
		}
		
	}

	void CreateCollegeTeamNamesDict() {
		
		collegeTeamNames = new Dictionary<string, string>();
		
		collegeTeamNames.Add(PlayerUnlocker.IDs[35], "NOTRE DAME");
		collegeTeamNames.Add(PlayerUnlocker.IDs[36], "ALABAMA");
		collegeTeamNames.Add(PlayerUnlocker.IDs[37], "CLEMSON");
		collegeTeamNames.Add(PlayerUnlocker.IDs[38], "LSU");
		collegeTeamNames.Add(PlayerUnlocker.IDs[39], "OHIO");
		collegeTeamNames.Add(PlayerUnlocker.IDs[40], "MICHIGAN");
		collegeTeamNames.Add(PlayerUnlocker.IDs[41], "TEXAS");
		collegeTeamNames.Add(PlayerUnlocker.IDs[42], "OKLAHOMA");
		collegeTeamNames.Add(PlayerUnlocker.IDs[43], "NEBRASKA");
		collegeTeamNames.Add(PlayerUnlocker.IDs[44], "GEORGIA");
		collegeTeamNames.Add(PlayerUnlocker.IDs[45], "AUBURN");
		collegeTeamNames.Add(PlayerUnlocker.IDs[46], "UCLA");
		collegeTeamNames.Add(PlayerUnlocker.IDs[47], "FLORIDA");
		collegeTeamNames.Add(PlayerUnlocker.IDs[48], "TEXAS CH");
		collegeTeamNames.Add(PlayerUnlocker.IDs[49], "GEORGIA TECH");
		collegeTeamNames.Add(PlayerUnlocker.IDs[50], "KANSAS U");
		collegeTeamNames.Add(PlayerUnlocker.IDs[51], "WISCONSIN");
		collegeTeamNames.Add(PlayerUnlocker.IDs[52], "U MISS");
		collegeTeamNames.Add(PlayerUnlocker.IDs[53], "MISSISIPPI");
		collegeTeamNames.Add(PlayerUnlocker.IDs[54], "MISSOURI");
		collegeTeamNames.Add(PlayerUnlocker.IDs[55], "ARIZONA ST");
		collegeTeamNames.Add(PlayerUnlocker.IDs[56], "LOUISVILLE");
		collegeTeamNames.Add(PlayerUnlocker.IDs[57], "BOISE");
		collegeTeamNames.Add(PlayerUnlocker.IDs[58], "UTAH");
		collegeTeamNames.Add(PlayerUnlocker.IDs[59], "OREGON");
		collegeTeamNames.Add(PlayerUnlocker.IDs[60], "ARIZONA U");
		collegeTeamNames.Add(PlayerUnlocker.IDs[61], "SOUTHERN CALIFORNIA");
		collegeTeamNames.Add(PlayerUnlocker.IDs[62], "MINNESOTA U");
		
	}
	
	void GetCollegeIDs() {
		
		// Copies the entries from index 35 onward into a 28-slot array, then keeps as locked those
		// whose unlock flag, stored under the bare ID, is false.
		collegeIDs = new string[28];
		
		for (int i = 0; i < PlayerUnlocker.IDs.Length - 35; i++) {
			
			collegeIDs[i] = PlayerUnlocker.IDs[i + 35];
			
		}
		
		lockedCollegeIDs = new List<string>();
		
		for (int i = 0; i < collegeIDs.Length; i++) {
			
			if (!ObscuredPrefs.GetBool(collegeIDs[i])) {
				
				lockedCollegeIDs.Add(collegeIDs[i]);
				
			}
			
		}
		
	}
	
	void SetTouchdownsNeeded() {
		
		// The target grows by 5 per opened gift, up to 30: 0 gifts gives 0, 3 gives 15, and 6 or
		// more give 30. The label shows the target minus the touchdowns so far.
		touchdownsNeeded = Mathf.Clamp(ObscuredPrefs.GetInt("GiftsOpened") * 5, 0, 30);
		
		nextGiftAmountText.text = (touchdownsNeeded - ObscuredPrefs.GetInt("GiftTDs")).ToString();
		
	}
	
	void SetCorrectState() {
		
		// The first gift needs no touchdowns and no ad. Later gifts stay locked below the target.
		// At or above it, players with ads removed can draw at once, and others must watch an ad
		// first.
		if (ObscuredPrefs.GetInt("GiftsOpened") == 0) {
			
			SetStateDraw();
			
		} else {
			
			if (ObscuredPrefs.GetInt("GiftTDs") < touchdownsNeeded) {
				
				SetStateLocked();
				
			} else {
				
				if (ObscuredPrefs.GetBool("AdsRemoved")) {
					
					SetStateDraw();
					
				} else {
					
					SetStateReadyWithAd();
					
				}

			}

		}

	}

	public void ButtonClose() {

		UIController.GetInstance().HideGiftCollege();

		// Emission is turned off only when the first particle system is active.
		if (particles[0].gameObject.activeSelf) {
			
			DisableParticleEmission();

		}

	}

	public void ButtonCustomize() {

		ButtonClose();

		uiMainMenu.ButtonPlayerSelectCollege();
		// Opens the college player select, then starts its coroutine by name.
		uiPlayerSelectCollege.StartCoroutine("CustomizeFromGift");

	}

	public void ButtonShowAd() {

		// Either rewarded ad source is enough. If neither is available, an error panel is shown
		// instead.
		if (AdsController.GetInstance().IsRewardedMNectarAvailable() || AdsController.GetInstance().IsRewardedVideoAvailable()) {

			AdsController.GetInstance().ShowRewardedVideoGiftCollege();
			
		}
		
		else {
			
			ShowNoAdError();
			
		}

	}

	void ShowNoAdError() {
		
		noAdError.SetActive(true);
		
	}
	
	public void HideNoAdError() {
		
		noAdError.SetActive(false);
		
	}

	public void ReceiveAdReward() {
		
		SetStateDraw();
		
	}

	public void ButtonDraw() {
				
		Debug.Log("Button Draw");

		// With every college team unlocked there is nothing to draw, so the gift is kept.
		if (lockedCollegeIDs.Count == 0) {
			ButtonClose();
			return;
		}

		// The counters update before Reward, so the next target already counts this gift. Save at
		// the end writes them, together with the unlock, to storage.
		ObscuredPrefs.SetInt("GiftsOpened", ObscuredPrefs.GetInt("GiftsOpened") + 1);
		ObscuredPrefs.SetInt("GiftTDs", 0);

		Reward();
		
		DisableFlagBlinking();
		SetStateDone();
		
		ObscuredPrefs.Save ();

	}

	void Reward() {

		AudioManager.GetInstance().PlayGiftOpen();
		AudioManager.GetInstance().PlayCrowdCheer();
		AudioManager.GetInstance().Invoke("PlayHutHutHut", 1f);

		// ButtonDraw only gets here while a college team is still locked.
		rewardID = lockedCollegeIDs[Random.Range(0, lockedCollegeIDs.Count)];

		Debug.Log("Randomized reward = " + rewardID);

		teamNameText.text = collegeTeamNames[rewardID];

		playerGift.SetID(rewardID);

		playerGift.SetTeamSprites();
		playerGift.SetNumber();

		ChangePlayer();

		SetParticlesColor();
		EnableParticleEmission();
		Invoke("DisableParticleEmission", 2f);

	}

	void ChangePlayer() {

		// Unlocks the drawn team, makes it the current non-random player, refreshes the skin and
		// switches play to college teams.
		PlayerUnlocker.GetInstance().UnlockTeam(rewardID, true);

		ObscuredPrefs.SetBool("IsRandom", false);
		ObscuredPrefs.SetString("CurrentPlayer", rewardID);
		
		playerSkin.ChangeSprites();
		
		PlayerController.GetInstance().SetIsCollege(true);

	}

	void DisableFlagBlinking() {
		
		flagBlinking.enabled = false;
		
	}
	
	void SetStateLocked() {
		
		stateLocked.SetActive(true);
		stateReadyWithAd.SetActive(false);
		stateDraw.SetActive(false);
		stateDone.SetActive(false);
		
	}
	
	void SetStateReadyWithAd() {
		
		stateLocked.SetActive(false);
		stateReadyWithAd.SetActive(true);
		stateDraw.SetActive(false);
		stateDone.SetActive(false);
		
	}
	
	void SetStateDraw() {
		
		stateLocked.SetActive(false);
		stateReadyWithAd.SetActive(false);
		stateDraw.SetActive(true);
		stateDone.SetActive(false);
		
	}
	
	void SetStateDone() {
		
		stateLocked.SetActive(false);
		stateReadyWithAd.SetActive(false);
		stateDraw.SetActive(false);
		stateDone.SetActive(true);
		
	}

	void SetParticlesColor() {
		
		Color colorMain = UIPlayerSpritesData.GetInstance().GetTeamColorMain(rewardID);
		Color colorSupport = UIPlayerSpritesData.GetInstance().GetTeamColorSupport(rewardID);
		
		// Systems 0 and 1 take the team's main color and systems 4 and 5 its support color, while
		// the others keep their own. particles therefore needs at least six entries.
		particles[0].startColor = colorMain;
		particles[1].startColor = colorMain;
		particles[4].startColor = colorSupport;
		particles[5].startColor = colorSupport;
		
	}
	
	void EnableParticleEmission() {
		
		for (int i = 0; i < particles.Length; i++) {
			
			// Emission runs at 100 for two seconds after a draw, until the Invoke in Reward sets
			// it back to 0.
			particles[i].emissionRate = 100;
			
		}
		
	}
	
	void DisableParticleEmission() {
		
		for (int i = 0; i < particles.Length; i++) {
			
			particles[i].emissionRate = 0;
			
		}
		
	}

	public static UIGiftCollege GetInstance() {
		
		return Instance;
		
	}

}
