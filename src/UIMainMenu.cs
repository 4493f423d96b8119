/*
 * Main menu screen. On Start it decides whether the gift flag is shown and blinking and whether a
 * store-link flag is shown. Its public button handlers forward to the GameController and
 * UIController singletons. The shopsOn flag mirrors the shops panel animator so ButtonShops can
 * toggle between its show and hide triggers, and starting a game hides the panel if it is open.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using GameAnalyticsSDK;

public class UIMainMenu : MonoBehaviour {
	
	public GameObject flagTDH1;
	
	public GameObject flagGift;
	public BlinkingImage flagGiftBlink;

	public Animator shopsAnim;
	/// <summary>
	/// Reset on each enable, so the first ButtonShops press after the menu reappears always fires
	/// ShowShops.
	/// </summary>
	bool shopsOn;

	void OnEnable()
	{
		shopsOn = false;
	}
	
	void Start()
	{
		CheckForFlagGift ();
		CheckForFlagTDH ();
	}

	void CheckForFlagGift()
	{
		// With 28 or more unlocked teams the gift flag is hidden and the blink check is skipped.
		if (PlayerUnlocker.GetInstance ().GetUnlockedTeamsAmount(true) >= 28)
		{
			Debug.Log("Hiding gift flag");
			flagGift.SetActive(false);
			return;
		}
		// The threshold is GiftsOpened times 5, capped at 30: 2 opened gives 10, 7 opened gives
		// 30. Reaching it shows the flag and makes it blink; otherwise the flag shows without
		// blinking.
		if (ObscuredPrefs.GetInt("GiftTDs") >= Mathf.Clamp(ObscuredPrefs.GetInt("GiftsOpened")*5 , 0, 30))
		{
			flagGift.SetActive (true);
			Debug.Log("Showing gift flag");
			EnableFlagGiftBlinking();
		}
		else
		{
			flagGift.SetActive(true);
			Debug.Log("Showing gift flag");
		}
	}
	
	void EnableFlagGiftBlinking()
	{
		flagGiftBlink.enabled = true;
	}

	void CheckForFlagTDH()
	{
		// Shown when GamesPlayed is 1, 4, 7 and so on; hidden for every other count.
		if (ObscuredPrefs.GetInt("GamesPlayed")%3 == 1)
		{
			flagTDH1.SetActive(true);
		}
		else
		{
			flagTDH1.SetActive(false);
		}
	}
	
	public void ButtonStartGame()
	{
		GameController.GetInstance().StartGame();
		HideShopsOnStart ();
	}
	
	public void ButtonOptions()
	{
		UIController.GetInstance().ShowOptions();
	}

	public void ButtonPlayerSelect()
	{
		UIController.GetInstance ().ShowPlayerSelect ();
	}

	public void ButtonPlayerSelectCollege()
	{
		UIController.GetInstance ().ShowPlayerSelectCollege ();
	}

	public void ButtonChallangeKick()
	{
		UIController.GetInstance ().ShowChallangeKick ();
	}
	
	public void ButtonFlagTDH1()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.sylavangames.touchdown");
		GA_Design.NewEvent ("TouchdownHeroFlag_Clicked");
	}

	public void ButtonFlagGiftCollege()
	{
		UIController.GetInstance().ShowGiftCollege();
	}

	public void ButtonShops()
	{
		if (shopsOn)
		{
			// Clearing the opposite trigger first keeps a pending, unconsumed trigger from firing
			// after this one.
			shopsAnim.ResetTrigger("ShowShops");
			shopsAnim.SetTrigger("HideShops");
			shopsOn = false;
		}
		else
		{
			shopsAnim.ResetTrigger("HideShops");
			shopsAnim.SetTrigger("ShowShops");
			shopsOn = true;
		}
	}

	void HideShopsOnStart()
	{
		if (shopsOn)
		{
			shopsAnim.ResetTrigger("ShowShops");
			shopsAnim.SetTrigger("HideShops");
			shopsOn = false;
		}
	}

}
