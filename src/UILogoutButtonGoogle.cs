using UnityEngine;
using UnityEngine.UI;

public class UILogoutButtonGoogle : MonoBehaviour {

	public Sprite loggedIn;
	public Sprite loggedOut;

	public Text subtitle1;

	public Image icon;

	/// <summary>
	/// Polls every half second while enabled because nothing here is notified when sign-in state
	/// changes.
	/// </summary>
	void OnEnable()
	{
		InvokeRepeating ("UpdateLogoutButton", 0, 0.5f);
	}

	void OnDisable()
	{
		CancelInvoke ("UpdateLogoutButton");
	}

	void UpdateLogoutButton()
	{
		// Only the label follows sign-in state; the icon sprites are not set here.
		if (Social.localUser.authenticated)
		{
			subtitle1.text = "LOG OUT";
		}
		else
		{
			subtitle1.text = "LOG IN";
		}

	}

}
