/*
 * Routes purchases to the IAP component on the same object and applies results: removing ads saves
 * adsHide and hides both ads, unlocking goes to levels, each success hides the menu's buy buttons,
 * and a failure is only logged. Start fetches iap and attaches the handlers, so Purchase needs
 * Start to have run.
 */
using UnityEngine;
using Sdkbox;

/// <summary>
/// Buys the menu's two products through the Sdkbox IAP component on the same object.
/// </summary>
public class PurchaseHandler : MonoBehaviour {
	public static PurchaseHandler instance;
	IAP iap;

	void Awake () {
		instance = this;
	}

	void Start () {
		iap = GetComponent<IAP> ();
		iap.onSuccess += onSuccess;
		iap.onFailure += onFailure;
	}

	public void Purchase (string name) {
		iap.purchase (name);
	}

	void onSuccess (ProductDescription product) {
		if (product.name == "remove_ads") {
			PlayerPrefs.SetString ("adsHide", "yes");
			AdsManager.Instance.HideBanner ();
			AdsManager.Instance.hideNativeAd ();
			main_menu.instance.hideButtons ();
		}
		if (product.name == "unlock_all_levels") {
			levels.instance.unlockAllLevels ();
			main_menu.instance.hideButtons ();
		}
	}

	void onFailure (ProductDescription product, string message) {
		Debug.Log ("Purchase of " + product.name + " failed: " + message);
	}
}
