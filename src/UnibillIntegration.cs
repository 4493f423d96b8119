using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Persistent singleton in front of the Unibill store; a later copy destroys itself. Purchases are
/// applied by the last part of the item id, so remove-ads items with different prefixes count alike.
/// </summary>
public class UnibillIntegration : MonoBehaviour {

	const string UNLOCK_ALL_ID = "com.ixbedor.touchdownhero2.unlockall";
	// Every boost item has the same price, so the default team's stands for all of them.
	const string BOOST_PRICE_ID = "com.ixbedor.touchdownhero2.boost.default";
	const string BOOST_PART = ".boost.";

	/// <summary>
	/// Localized prices as the store gives them, empty while it gives none; UIPlayerSelect disables
	/// the buy buttons while they are empty.
	/// </summary>
	public static string unlockAllPrice {
		get { return Unibiller.GetLocalizedPrice(UNLOCK_ALL_ID); }
	}

	public static string boostPrice {
		get { return Unibiller.GetLocalizedPrice(BOOST_PRICE_ID); }
	}

	private static UnibillIntegration instance;

	void Awake() {
		if(instance != null) {
			Destroy(gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	void Start() {
		Unibiller.onPurchaseComplete += OnPurchaseComplete;
		Unibiller.onPurchaseFailed += OnPurchaseFailed;
		Unibiller.onTransactionsRestored += OnTransactionsRestored;
		Unibiller.Initialise();
	}

	void OnDestroy() {
		Unibiller.onPurchaseComplete -= OnPurchaseComplete;
		Unibiller.onPurchaseFailed -= OnPurchaseFailed;
		Unibiller.onTransactionsRestored -= OnTransactionsRestored;
	}

	/// <summary>
	/// The loading screen stays up until the store reports the purchase as completed or failed.
	/// </summary>
	public void PurchaseItem(string itemId) {
		Debug.Log("Purchasing item: " + itemId);
		UIController.GetInstance().ShowLoadingIAP();
		Unibiller.initiatePurchase(itemId);
	}

	/// <summary>
	/// Owned items come back through onPurchaseComplete and are applied again.
	/// </summary>
	public void RestoreTransactions() {
		Debug.Log("Restoring transactions");
		Unibiller.restoreTransactions();
	}

	void OnPurchaseComplete(string itemId) {
		Debug.Log("Purchase complete: " + itemId);
		ApplyPurchase(itemId);
		UIController.GetInstance().HideLoadingIAP();
	}

	void OnPurchaseFailed(string itemId) {
		Debug.Log("Purchase failed: " + itemId);
		UIController.GetInstance().HideLoadingIAP();
	}

	void OnTransactionsRestored(bool success) {
		Debug.Log("Transactions restored: " + success);
	}

	void ApplyPurchase(string itemId) {
		if(itemId.EndsWith(".removeads")) {
			ObscuredPrefs.SetBool("AdsRemoved", true);
			// A screen that has not been opened since the scene loaded has no instance yet, and
			// reads the prefs when it opens.
			if(UIOptions.GetInstance() != null) {
				UIOptions.GetInstance().CheckRemoveAds();
			}
		} else if(itemId.EndsWith(".unlockall")) {
			ObscuredPrefs.SetBool("UnlockAll", true);
			PlayerUnlocker.GetInstance().UnlockAll();
		} else if(itemId.Contains(BOOST_PART)) {
			// A boost also unlocks its team.
			string team = itemId.Substring(itemId.IndexOf(BOOST_PART) + BOOST_PART.Length);
			ObscuredPrefs.SetBool(team + "_boosted", true);
			PlayerUnlocker.GetInstance().UnlockTeam(team, team.StartsWith("col_"));
		} else {
			Debug.Log("Unknown item: " + itemId);
		}

		if(UIPlayerSelect.GetInstance() != null) {
			UIPlayerSelect.GetInstance().UpdatePlayersAfterPurchase();
		}
		if(UIPlayerSelect.GetInstanceCollege() != null) {
			UIPlayerSelect.GetInstanceCollege().UpdatePlayersAfterPurchase();
		}
	}

	public static UnibillIntegration GetInstance() {
		return instance;
	}
}
