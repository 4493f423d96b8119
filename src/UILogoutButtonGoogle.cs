/*
 * Keeps a sign-in button's label and icon in step with Social.localUser's authentication state by
 * polling it every half second while enabled; OnDisable stops the polling.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILogoutButtonGoogle : MonoBehaviour {

	public Sprite loggedIn;
	public Sprite loggedOut;

	public Text subtitle1;

	public Image icon;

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
		// The label and the icon follow sign-in state.
		if (Social.localUser.authenticated)
		{
			subtitle1.text = "LOG OUT";
			icon.sprite = loggedIn;
		}
		else
		{
			subtitle1.text = "LOG IN";
			icon.sprite = loggedOut;
		}

	}

}
