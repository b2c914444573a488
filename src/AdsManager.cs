/*
 * One shared instance records ids and placement settings at init and formats them into each show.
 * Each chain method tries networks in turn and stops at the first that shows, since && skips the
 * rest; AdMob's interstitial is the last resort in three of them. Rewarded shows pass the rewarded
 * method as the finished callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's ad mediation over AdMob, Heyzap, AppLovin and Unity Ads; each waterfall shows the first
/// ready network in the order its name spells.
/// </summary>
public class AdsManager {
	/// <summary>
	/// Created on first use and never replaced; it is not an engine object, so its settings outlive
	/// scene loads.
	/// </summary>
	static AdsManager instance;
	public static AdsManager Instance {
		get {
			if (instance == null) {
				instance = new AdsManager ();
			}
			return instance;
		}
	}

	public bool isSmartBanner;
	string interstitialId, appLovinKey;
	int bannerPos, nativeWidth, nativeHeight, nativePos;

	readonly AdNetwork admob = AdNetwork.AdMob, heyzap = AdNetwork.Heyzap, applovin = AdNetwork.AppLovin, unity = AdNetwork.UnityAds;

	/// <summary>
	/// Stores the interstitial id for reloading after each show and the banner settings ShowBanner
	/// formats, e.g. smart with position 7 gives "smart at 7".
	/// </summary>
	public void initAdmob (string bannerId, string interstitialId, int bannerPos, bool smartBanner)
	{
		this.interstitialId = interstitialId;
		this.bannerPos = bannerPos;
		isSmartBanner = smartBanner;
		admob.Load ("banner", bannerId);
		admob.Load ("interstitial", interstitialId);
	}

	public void initNativeAds (string id, int width, int height, int pos)
	{
		nativeWidth = width;
		nativeHeight = height;
		nativePos = pos;
		admob.Load ("native", id);
	}

	public void RequestRewardBasedVideo (string id)
	{
		admob.Load ("rewarded video", id);
	}

	public void InitHeyzap (string id)
	{
		heyzap.Load ("interstitial", id);
		heyzap.Load ("test suite", id);
	}

	public void InitAppLovin (string key)
	{
		appLovinKey = key;
	}

	public void LoadAppLovin ()
	{
		applovin.Load ("interstitial", appLovinKey);
	}

	public void LoadApLovinRewardedVideo ()
	{
		applovin.Load ("rewarded video", appLovinKey);
	}

	public void InitUnityadd (string id)
	{
		unity.Load ("video", id);
		unity.Load ("rewarded video", id);
	}

	public void ShowBanner ()
	{
		admob.Show ("banner", (isSmartBanner ? "smart" : "standard") + " at " + bannerPos);
	}

	public void HideBanner ()
	{
		admob.Hide ("banner");
	}

	public void showNativeAds ()
	{
		admob.Show ("native", nativeWidth + "x" + nativeHeight + " at " + nativePos);
	}

	public void hideNativeAd ()
	{
		admob.Hide ("native");
	}

	public void ShowInterstitial ()
	{
		// Reloads with the stored id right after showing, so the next interstitial can be ready.
		admob.Show ("interstitial");
		admob.Load ("interstitial", interstitialId);
	}

	public void ShowRewardBasedVideo ()
	{
		admob.Show ("rewarded video", "", rewarded);
	}

	public void ShowApLovinRewardedVideo ()
	{
		applovin.Show ("rewarded video", "", rewarded);
	}

	public void ShowUnityADS ()
	{
		unity.Show ("video");
	}

	public void heyzapShow ()
	{
		heyzap.Show ("interstitial");
	}

	public void showTestSuite ()
	{
		heyzap.Show ("test suite");
	}

	/// <summary>
	/// Heyzap, then Unity Ads, then AdMob: a network is tried only if all before it showed nothing.
	/// </summary>
	public void failHeyzappUnityAdmob ()
	{
		if (!heyzap.Show ("interstitial") && !unity.Show ("video")) {
			ShowInterstitial ();
		}
	}

	public void CompleteUnityAdmob ()
	{
		if (!unity.Show ("video")) {
			ShowInterstitial ();
		}
	}

	public void PauseUnityHeyzappAdmob ()
	{
		if (!unity.Show ("video") && !heyzap.Show ("interstitial")) {
			ShowInterstitial ();
		}
	}

	/// <summary>
	/// Has no AdMob step: when none of the three is ready, nothing shows.
	/// </summary>
	public void QuitApplovinHeyzappUnity ()
	{
		if (!applovin.Show ("interstitial") && !heyzap.Show ("interstitial")) {
			unity.Show ("video");
		}
	}

	/// <summary>
	/// The unlock panel's video: Unity Ads, else AdMob; with neither ready the menu says so.
	/// </summary>
	public void ShowRewardedUnityAdmobADS ()
	{
		// The reward can come from only one network, since AdMob is tried just when Unity Ads
		// showed nothing.
		if (!unity.Show ("rewarded video", "", rewarded) && !admob.Show ("rewarded video", "", rewarded)) {
			main_menu.instance.noVideisAv ();
		}
	}

	// A finished rewarded video unlocks the next level while a level selection is open.
	void rewarded ()
	{
		// levels.instance compares equal to null once its scene is left, so a reward outside level
		// selection does nothing.
		if (levels.instance != null) {
			levels.instance.unlockNextLevel ();
		}
	}
}
