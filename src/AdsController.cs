using UnityEngine;

/// <summary>
/// Persistent singleton in front of the rewarded-video networks (MNectar first, then Vungle); a
/// later copy destroys itself.
/// </summary>
public class AdsController : MonoBehaviour {

	private static AdsController instance;

	void Awake() {
		if(instance != null) {
			Destroy(gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	public bool IsRewardedMNectarAvailable() {
		return MNectar.IsRewardableReady();
	}

	public bool IsRewardedVideoAvailable() {
		return Vungle.IsAdvertAvailable();
	}

	/// <summary>
	/// Shows whichever network has an ad ready; the gift is rewarded only when the ad was watched
	/// to the end.
	/// </summary>
	public void ShowRewardedVideoGiftCollege() {
		if(IsRewardedMNectarAvailable()) {
			MNectar.ShowRewardable(OnGiftCollegeAdFinished);
		} else if(IsRewardedVideoAvailable()) {
			Vungle.PlayAd(OnGiftCollegeAdFinished);
		} else {
			Debug.Log("No rewarded video available");
		}
	}

	void OnGiftCollegeAdFinished(bool completed) {
		Debug.Log("Gift college ad finished, completed: " + completed);
		if(completed) {
			UIGiftCollege.GetInstance().ReceiveAdReward();
		}
	}

	public static AdsController GetInstance() {
		return instance;
	}
}
