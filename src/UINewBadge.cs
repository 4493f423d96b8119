/*
 * Shows or hides the badge Image on each enable from one stored flag chosen by the inspector
 * booleans. isOptions shows the badge until TutorialSeen is set; otherwise isCollege follows
 * NewUnlockCollege; otherwise it follows NewUnlock. isOptions takes precedence when both are
 * ticked.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UINewBadge : MonoBehaviour {

	public bool isOptions;
	public bool isCollege;

	void OnEnable()
	{
		UpdateBadgeVisibility ();
	}

	public void UpdateBadgeVisibility()
	{
		if (isOptions)
		{
			if ( ! ObscuredPrefs.GetBool("TutorialSeen") )
			{
				GetComponent<Image>().enabled = true;
			}
			else
			{
				GetComponent<Image>().enabled = false;
			}
		}
		else if (isCollege)
		{
			if ( ObscuredPrefs.GetBool("NewUnlockCollege") )
			{
				GetComponent<Image>().enabled = true;
			}
			else
			{
				GetComponent<Image>().enabled = false;
			}
		}
		else
		{
			if ( ObscuredPrefs.GetBool("NewUnlock") )
			{
				GetComponent<Image>().enabled = true;
			}
			else
			{
				GetComponent<Image>().enabled = false;
			}
		}

	}

}
