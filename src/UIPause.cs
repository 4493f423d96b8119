/*
 * Pause overlay. Each enable picks the frame background for college or pro play from
 * PlayerController, then syncs the sound, music and hand icons with stored settings. Its sound,
 * music and hand handlers follow the same read, toggle, redraw pattern as the options screen.
 * Unpause hands control back to GameController.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIPause : MonoBehaviour {
	
	public Sprite sfxOnSprite;
	public Sprite sfxOffSprite;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;

	public Sprite rightHandSprite;
	public Sprite leftHandSprite;
	
	public Image sfxIcon;
	public Image musicIcon;
	public Image handIcon;

	public Text handSideText;
	//Options for pause screen

	public Image frameImage;
	public Sprite bgPro;
	public Sprite bgCollege;

	void OnEnable()
	{
		SetBackground ();
		CheckAudioSettings ();
		CheckHandSetting ();
	}

	void SetBackground()
	{
		// Decided on every enable so the frame follows whichever mode is currently being played.
		if (PlayerController.GetInstance().GetIsCollege())
		{
			frameImage.sprite = bgCollege;
		}
		else
		{
			frameImage.sprite = bgPro;
		}
	}
	
	void CheckAudioSettings()
	{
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
	
	public void ButtonSFX()
	{
		Debug.Log ("Button sfx clicked!");
		// The stored sfx string is read before AudioManager toggles, and the icon refresh
		// afterwards only changes if AudioManager updated that string.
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
	
	public void ButtonHandSwitch()
	{
		// Flips the stored hand side, then updates both this screen's icon and text and
		// UISlowMoSkills so the in-game controls move sides as well.
		if (ObscuredPrefs.GetBool ("LeftHanded") == true)
		{
			ObscuredPrefs.SetBool ("LeftHanded", false);
		}
		else
		{
			ObscuredPrefs.SetBool ("LeftHanded", true);
		}
		CheckHandSetting ();
		UISlowMoSkills.GetInstance().CheckSideSetting ();
	}

	public void Unpause()
	{
		GameController.GetInstance ().UnpauseGame ();
	}

}
