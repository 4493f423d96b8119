/*
 * Options screen. Awake records this component as the static instance and syncs icons, texts and
 * the slider with stored settings. Each public handler flips a setting, informs the system that
 * owns it, then calls the matching Check method to redraw. Sound and music state is read from
 * PlayerPrefs strings, while hand side, finger distance, recording and face cam live in
 * ObscuredPrefs. Each enable saves progress through ICloudController, and the remaining buttons
 * forward to the purchase, social, Everyplay and UI controllers.
 */
using GameAnalyticsSDK;
using GooglePlayGames;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class UIOptions : MonoBehaviour {

	/// <summary>
	/// Set in Awake; GetInstance returns null until an instance has woken, and the last one to wake
	/// replaces any earlier one.
	/// </summary>
	static UIOptions instance;

	public Sprite buttonUp;
	public Sprite buttonDown;
	public Sprite buttonDisabled;

	public Sprite sfxOnSprite;
	public Sprite sfxOffSprite;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;

	public Sprite rightHandSprite;
	public Sprite leftHandSprite;

	public Sprite recordOn;
	public Sprite recordOff;

	public Image sfxIcon;
	public Image musicIcon;
	public Image handIcon;
	public Image recordIcon;

	public Button faceCamButton;

	public Text handSideText;
	public Slider fingerDistanceSlider;

	public Image autoRecImage;
	public Image faceCamImage;

	public GameObject removeAds;
	public GameObject onlyIOS;
	public GameObject onlyAndroid;

	void Awake()
	{
		instance = this;
		CheckAudioSettings ();
		CheckHandSetting ();
		CheckFingerDistanceSetting ();
		CheckEveryplaySettings ();
		CheckRemoveAds ();
		SetPlatformSpecificButtons ();
	}

	void OnEnable()
	{
		ICloudController.SaveProgress ();
	}

	/// <summary>
	/// This is not conditional on platform: the iOS-only object is always hidden and the
	/// Android-only one always shown.
	/// </summary>
	void SetPlatformSpecificButtons()
	{
		onlyIOS.SetActive (false);
		onlyAndroid.SetActive (true);
	}
	
	void CheckAudioSettings()
	{
		// Only the exact string true counts as on; any other stored value shows the off sprite.
		if (PlayerPrefs.GetString ("sfx") == "true")
		{
			sfxIcon.sprite = sfxOnSprite;
		}
		else
		{
			sfxIcon.sprite = sfxOffSprite;
		}

		if (PlayerPrefs.GetString ("music") == "true")
		{
			musicIcon.sprite = musicOnSprite;
		}
		else
		{
			musicIcon.sprite = musicOffSprite;
		}
	}

	void CheckHandSetting()
	{
		if (ObscuredPrefs.GetBool ("LeftHanded") == true)
		{
			handIcon.sprite = leftHandSprite;
			handSideText.text = LocalizationManager.GetTermTranslation("LEFT HANDED");
		}
		else
		{
			handIcon.sprite = rightHandSprite;
			handSideText.text = LocalizationManager.GetTermTranslation("RIGHT HANDED");
		}
	}

	void CheckFingerDistanceSetting()
	{
		fingerDistanceSlider.value = ObscuredPrefs.GetFloat ("FingerDistance");
	}

	void CheckEveryplaySettings()
	{
		// With recording disabled the face-cam button is locked and shows the disabled sprite. The
		// UseFaceCam check below only changes that sprite while the button is interactable, so the
		// disabled sprite stays.
		if (ObscuredPrefs.GetBool ("DisableRecording") == true)
		{
			autoRecImage.sprite = buttonUp;
			faceCamButton.interactable = false;
			faceCamImage.sprite = buttonDisabled;
			recordIcon.sprite = recordOff;
		}
		else
		{
			autoRecImage.sprite = buttonDown;
			faceCamButton.interactable = true;
			faceCamImage.sprite = buttonUp;
			recordIcon.sprite = recordOn;
		}

		if (ObscuredPrefs.GetBool ("UseFaceCam") == false)
		{
			if (faceCamButton.interactable == true)
			{
				faceCamImage.sprite = buttonUp;
			}
		}
		else
		{
			if (faceCamButton.interactable == true)
			{
				faceCamImage.sprite = buttonDown;
			}
		}
	}

	/// <summary>
	/// Public so it can be rerun; it only hides the remove-ads object and never shows it again.
	/// </summary>
	public	void CheckRemoveAds()
	{
		if (ObscuredPrefs.GetBool ("AdsRemoved") == true)
		{
			removeAds.SetActive(false);
		}
	}

	public void SetDefaultFingerDistance()
	{
		ObscuredPrefs.SetFloat ("FingerDistance", 1.5f);
		fingerDistanceSlider.value = 1.5f;
	}
	
	public void ButtonClose()
	{
		UIController.GetInstance().HideOptions();
	}

	public void ButtonRemoveAds()
	{
		UnibillIntegration.GetInstance().PurchaseItem("com.sylavangames.touchdownhero2.removeads");
	}

	public void ButtonRestore()
	{
		UnibillIntegration.GetInstance().RestoreTransactions();
	}

	public void ButtonOtherGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=sylavan+games");
	}

	public void ButtonLike()
	{
		Application.OpenURL("https://m.facebook.com/sylavangames");
	}


	public void ButtonSFX()
	{
		Debug.Log ("Button sfx clicked!");
		// The stored string is read before AudioManager toggles, and the icon refresh afterwards
		// only changes if AudioManager updated that string.
		if (PlayerPrefs.GetString ("sfx") == "true")
		{
			AudioManager.GetInstance ().MuteSound ();
			Debug.Log ("Muting Sound");
		}
		else
		{
			AudioManager.GetInstance ().UnmuteSound ();
		}
		CheckAudioSettings ();
	}

	public void ButtonMusic()
	{	
		Debug.Log ("Button music clicked!");
		if (PlayerPrefs.GetString ("music") == "true")
		{
			AudioManager.GetInstance ().MuteMusic ();
		}
		else
		{
			AudioManager.GetInstance ().UnmuteMusic ();
		}
		CheckAudioSettings ();
	}

	public void ButtonFaceCam()
	{
		// The stored flag and EveryplayController are changed together, then the sprites are
		// redrawn from the new stored value.
		if (ObscuredPrefs.GetBool ("UseFaceCam") == true)
		{
			EveryplayController.GetInstance ().DisableFaceCam ();
			ObscuredPrefs.SetBool ("UseFaceCam", false);
		}
		else
		{
			EveryplayController.GetInstance ().EnableFaceCam ();
			ObscuredPrefs.SetBool ("UseFaceCam", true);
		}
		CheckEveryplaySettings ();
	}

	public void ButtonAutoRecord()
	{
		// DisableRecording is inverted: true means recording is off, so pressing while it is true
		// turns recording on.
		if (ObscuredPrefs.GetBool ("DisableRecording") == true)
		{
			EveryplayController.GetInstance ().EnableAutoRecording ();
			ObscuredPrefs.SetBool ("DisableRecording", false);
		}
		else
		{
			EveryplayController.GetInstance ().DisableAutoRecording ();
			ObscuredPrefs.SetBool ("DisableRecording", true);
		}
		CheckEveryplaySettings ();
	}

	public void ButtonVisitEveryplay()
	{
		EveryplayController.GetInstance().OpenEveryplay();
	}

	public void ButtonHandSwitch()
	{
		if (ObscuredPrefs.GetBool ("LeftHanded") == true)
		{
			ObscuredPrefs.SetBool ("LeftHanded", false);
		}
		else
		{
			ObscuredPrefs.SetBool ("LeftHanded", true);
		}
		CheckHandSetting ();
		// UISlowMoSkills is refreshed too so its layout follows the new hand side.
		UISlowMoSkills.GetInstance().CheckSideSetting ();
	}

	public void SliderFingerDistance(float value)
	{
		// Takes effect on PlayerController at once and is persisted, so CheckFingerDistanceSetting
		// restores it on the next Awake.
		PlayerController.GetInstance().touchDistance = value;
		ObscuredPrefs.SetFloat ("FingerDistance", value);
	}

	public void ToggleLanguages()
	{
		string currLang = LocalizationManager.CurrentLanguage;
		Debug.Log ("Curreclt lang = " + currLang);
		// Cycles English, Spanish, Portuguese (Brazil), French and back to English by matching the
		// current language name; a name not listed leaves the language unchanged. CheckHandSetting
		// afterwards re-fetches the hand text in the new language.
		switch (currLang)
		{
		case "English (United States)":
			Debug.Log ("Changing to: Spanish");
			LocalizationManager.CurrentLanguage = "Spanish";
			break;
		case "Spanish (Spain)":
			Debug.Log ("Changing to: Portuguese (Brazil)");
			LocalizationManager.CurrentLanguage = "Portuguese (Brazil)";
			break;
		case "Portuguese (Brazil)":
			Debug.Log ("Changing to: French (France)");
			LocalizationManager.CurrentLanguage = "French";
			break;
			case "French (France)":
			Debug.Log ("Changing to: English (United States)");
			LocalizationManager.CurrentLanguage = "English";
			break;
		}
		CheckHandSetting ();
	}

	public void Leadeboards()
	{
		SocialController.GetInstance ().ShowLeaderboard ();
	}

	public void Achievements()
	{
		SocialController.GetInstance ().ShowAchievements ();
	}

	public void Tutorial()
	{
		UIController.GetInstance().ShowSkillTutorial();
	}

	public void LogInLogOut()
	{
		if(Social.localUser.authenticated)
		{
			SocialController.GetInstance().LogOut();
		}
		else
		{
			SocialController.GetInstance().LogIn();
		}
	}

	public void ButtonCloudLoad()
	{
		ICloudController.LoadProgress();
	}

	public static UIOptions GetInstance()
	{
		return instance;
	}

}
