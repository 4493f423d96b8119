using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Persistent singleton that sends the game's custom events through the engine's analytics; a later
/// copy destroys itself.
/// </summary>
public class UnityAnalyticsEvents : MonoBehaviour {

	private static UnityAnalyticsEvents instance;

	void Awake() {
		if(instance != null) {
			Destroy(gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	public void SendShareEvent() {
		Debug.Log("Sending analytics event: Share");
		UnityEngine.Analytics.Analytics.CustomEvent("Share", new Dictionary<string, object>());
	}

	public static UnityAnalyticsEvents GetInstance() {
		return instance;
	}
}
