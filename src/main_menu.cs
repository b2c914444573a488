/*
 * Drives the main menu by switching panel GameObjects on and off. Start shows the loading panel
 * for one second before revealing the main menu, while play, back and the unlock-panel methods
 * swap between the menu, level selection and unlock views. Every ad call is gated on the
 * PlayerPrefs string "adsHide" not being "yes", so a stored "yes" suppresses banner, native,
 * interstitial and quit ads and also hides the remove-ads button. Purchases go to PurchaseHandler
 * by product id.
 */
using UnityEngine;
using UnityEngine.UI;
public enum OSNotificationPermission
{
	NotDetermined,
	Denied,
	Authorized
}

public class main_menu : MonoBehaviour {
	public GameObject level_selection;
	public GameObject quit_panal;
	public GameObject loading_panal;
	public GameObject main_menu_panal;
	public GameObject soundon;
	public GameObject soundoff;
	public GameObject removeAdsbt;
	public GameObject unlockLevelsBtn;
	public GameObject unlockPanel;
	public GameObject noVideoText;

	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static main_menu instance;

	void Start () {
		instance = this;

		loading_panal.SetActive (true);
		StartCoroutine (loadingscreen ());
		// Reads PlayerPrefs only at this point, so a purchase made later leaves the buttons
		// visible unless hideButtons is called again.
		hideButtons ();
		if(PlayerPrefs.GetString("adsHide") != "yes"){

			AdsManager.Instance.isSmartBanner = false;
			AdsManager.Instance.ShowBanner ();
			AdsManager.Instance.showNativeAds ();
			
		} 
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	public void noVideisAv(){
		noVideoText.SetActive (true);
		// makeitFalse is looked up by name two seconds later, so renaming it would silently stop
		// the notice from hiding.
		Invoke ("makeitFalse", 2);
	}
	void makeitFalse(){
		noVideoText.SetActive (false);
	}
	public void watchVideoBtnFtn(){
		AdsManager.Instance.ShowRewardedUnityAdmobADS ();
	}
	public void openUnlockPanel(){
		unlockPanel.SetActive (true);
		level_selection.SetActive (false);
		// The native ad is hidden while the unlock panel covers level selection and shown again in
		// closeUnlockPanel.
		if (PlayerPrefs.GetString ("adsHide") != "yes") {//if inner ads are not hide
			AdsManager.Instance.hideNativeAd ();
		}
	}
	public void closeUnlockPanel(){
		unlockPanel.SetActive (false);
		level_selection.SetActive (true);
		if (PlayerPrefs.GetString ("adsHide") != "yes") {//if inner ads are not hide
			AdsManager.Instance.showNativeAds ();
		}
	}
	public void removeAdsBtnFtn(){
		PurchaseHandler.instance.Purchase ("remove_ads");
	}
	public void unlockInapBtnFtn(){
		PurchaseHandler.instance.Purchase ("unlock_all_levels");
	}
	public void hideButtons(){
		if (PlayerPrefs.GetString ("adsHide") == "yes") {
			removeAdsbt.SetActive (false);
		}
		// A stored "count" of 9 or more hides the unlock-levels button; a missing key reads as 0,
		// so the button stays visible.
		if (PlayerPrefs.GetInt ("count") >= 9) {
			unlockLevelsBtn.SetActive (false);
		}
	}
	void Update () {
		// Escape opens the quit panel only while the main menu panel is active, not during loading
		// or level selection.
		if (Input.GetKeyDown (KeyCode.Escape) && main_menu_panal.activeSelf) {

			quit_panal.SetActive (true);
			if(PlayerPrefs.GetString("adsHide") != "yes"){
				AdsManager.Instance.QuitApplovinHeyzappUnity ();

			}
		}
	}

	public void play(){
		level_selection.SetActive (true);
		main_menu_panal.SetActive (false);
		GetComponent<AudioSource> ().Play ();
		if(PlayerPrefs.GetString("adsHide") != "yes"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}

	public void more(){
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
		GetComponent<AudioSource> ().Play ();
	}
		

	public void soundn(){
		// Mutes all audio through the global listener volume, then shows the sound-off toggle in
		// place of the sound-on one.
		AudioListener.volume = 0f;
		soundon.SetActive (false);
		soundoff.SetActive (true);
		GetComponent<AudioSource> ().Play ();
	}
	public void soundf(){
		AudioListener.volume = 1f;
		soundoff.SetActive (false);
		soundon.SetActive (true);
		GetComponent<AudioSource> ().Play ();
	}
		
	public void yes(){
		Application.Quit ();
		GetComponent<AudioSource> ().Play ();
			
	}
	public void no(){
		quit_panal.SetActive (false);
		GetComponent<AudioSource> ().Play ();
	}
	System.Collections.IEnumerator loadingscreen()
	{
		// WaitForSeconds uses scaled time, so a time scale of zero would keep the loading panel
		// up.
		yield return new WaitForSeconds (1f);
		loading_panal.SetActive (false);
		main_menu_panal.SetActive (true);
	}
	public void back(){
		level_selection.SetActive (false);
		main_menu_panal.SetActive (true);
		GetComponent<AudioSource> ().Play ();
	}
}
