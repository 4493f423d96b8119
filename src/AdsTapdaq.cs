/*
 * Tries to show a Tapdaq interstitial once per process, unless the obscured AdsRemoved preference
 * is set. Start subscribes three Tapdaq event handlers and starts a timeout, and an availability
 * event then makes LoadAd show the ad. Closing or clicking it unsubscribes LoadAd, and after six
 * seconds TimeOut removes all three handlers.
 */
using UnityEngine;
using System.Collections;

public class AdsTapdaq : MonoBehaviour
{
	private const float TIME_OUT_TIME = 6f;

	/// <summary>
	/// Static, so later instances and scene reloads skip subscribing again.
	/// </summary>
	private static bool didTryToShow = false;

	void Start ()
	{
		if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("AdsRemoved") && !didTryToShow)
		{
			Tapdaq.didCloseInterstitial += new Tapdaq.didCloseInterstitialDelegate (DismissedInterstitial);
			Tapdaq.didClickInterstitial += new Tapdaq.didClickInterstitialDelegate (ClickedInterstitial);
			Tapdaq.hasInterstitialsAvailableForOrientation += new Tapdaq.hasInterstitialsAvailableForOrientationDelegate (LoadAd);
			StartCoroutine (TimeOut ());
			didTryToShow = true;
			// Only the instance that subscribed persists across scene loads.
			DontDestroyOnLoad (gameObject);
		}
	}

	IEnumerator TimeOut ()
	{
		yield return new WaitForSeconds (TIME_OUT_TIME);
		// Runs whether or not an ad appeared, so late availability events no longer show one.
		Tapdaq.didCloseInterstitial -= new Tapdaq.didCloseInterstitialDelegate (DismissedInterstitial);
		Tapdaq.didClickInterstitial -= new Tapdaq.didClickInterstitialDelegate (ClickedInterstitial);
		Tapdaq.hasInterstitialsAvailableForOrientation -= new Tapdaq.hasInterstitialsAvailableForOrientationDelegate (LoadAd);
		Debug.Log ("Tapdaq ad timed out after seconds: " + TIME_OUT_TIME);
	}

	void LoadAd (string orientation)
	{
		Debug.Log ("Showing tapdaq interstitial in orientation: " + orientation);
		Tapdaq.ShowInterstitial ();
	}

	void DismissedInterstitial ()
	{
		Tapdaq.hasInterstitialsAvailableForOrientation -= new Tapdaq.hasInterstitialsAvailableForOrientationDelegate (LoadAd);
		Debug.Log ("Tapdaq dismissed interstitial");
	}

	void ClickedInterstitial ()
	{
		Tapdaq.hasInterstitialsAvailableForOrientation -= new Tapdaq.hasInterstitialsAvailableForOrientationDelegate (LoadAd);
		Debug.Log ("Tapdaq clicked interstitial");
	}
}
