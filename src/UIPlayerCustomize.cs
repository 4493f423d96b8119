/*
 * Customize panel for one player. On enable it reads the ID of the player being customized from
 * the pro or college UIPlayerSelect instance. It then builds ObscuredPrefs keys from that ID to
 * decide whether the home/away buttons work and what the two texts say.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIPlayerCustomize : MonoBehaviour {

	public Button homeAwayLeft;
	public Button homeAwayRight;

	public Text lockedText;
	public Text unlockedText;

	public bool isCollege;

	void Start()
	{
		CheckUnlockStatus ();
	}

	void OnEnable()
	{
		CheckUnlockStatus ();
		UpdateHomeAwayText ();
	}

	void CheckUnlockStatus()
	{
		string playerID = string.Empty;
		if (isCollege)
		{
			playerID = UIPlayerSelect.GetInstanceCollege().GetCustomizedPlayerID();
		}
		else
		{
			playerID = UIPlayerSelect.GetInstance().GetCustomizedPlayerID();
		}

		// Keys are plain concatenations: ID default reads default_away_unlocked here and
		// Touchdownsdefault for the count.
		if (ObscuredPrefs.GetBool (playerID + "_away_unlocked"))
		{
			homeAwayLeft.interactable = true;
			homeAwayRight.interactable = true;
			// Once unlocked, the text shows the player's touchdown total.
			lockedText.text = LocalizationManager.GetTermTranslation("TOUCHDOWNS:")+ "    <size=64>" + ObscuredPrefs.GetInt("Touchdowns" + playerID).ToString() + "</size>";
		}
		else
		{
			homeAwayLeft.interactable = false;
			homeAwayRight.interactable = false;
			// While locked, the translated template gets the current touchdowns and the target: 15
			// for the default player and 100 for all others, e.g. 7 and 15.
			if(playerID == "default")
			{
				lockedText.text = string.Format(LocalizationManager.GetTermTranslation("TDS TO UNLOCK UNIFORM"), ObscuredPrefs.GetInt("Touchdowns" + playerID), 15);
			}
			else
			{
				lockedText.text = string.Format(LocalizationManager.GetTermTranslation("TDS TO UNLOCK UNIFORM"), ObscuredPrefs.GetInt("Touchdowns" + playerID), 100);
			}
		}
	}

	public void UpdateHomeAwayText()
	{
		if (isCollege)
		{
			// A true _away flag for the customized player shows AWAY; false or unset shows HOME.
			if( ObscuredPrefs.GetBool(UIPlayerSelect.GetInstanceCollege().GetCustomizedPlayerID() + "_away"))
			{
				unlockedText.text = LocalizationManager.GetTermTranslation("AWAY");
			}
			else
			{
				unlockedText.text = LocalizationManager.GetTermTranslation("HOME");
			}
		}
		else
		{
			if( ObscuredPrefs.GetBool(UIPlayerSelect.GetInstance().GetCustomizedPlayerID() + "_away"))
			{
				unlockedText.text = LocalizationManager.GetTermTranslation("AWAY");
			}
			else
			{
				unlockedText.text = LocalizationManager.GetTermTranslation("HOME");
			}
		}
	}

}
