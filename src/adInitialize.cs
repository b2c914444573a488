/*
 * Sets up every ad network through the AdsManager singleton once per run, using IDs set in the
 * Inspector, and exposes one public method per ad action for UI buttons. Awake converts the banner
 * and native position enums to integers with getAdsPos before passing them on. Each Awake also
 * resets time to normal speed.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class adInitialize : MonoBehaviour
{
	[SerializeField] private string BannerId;
	[SerializeField] private string InterstitialId;
	[SerializeField] private string unityid;
	[SerializeField] private string heyzappid;

	[SerializeField] private string  admobRewardedVideo;
    [SerializeField]
    string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";

    public string nativeAdID;
	/// <summary>
	/// Native ad size handed to initNativeAds; the defaults are 280 by 250.
	/// </summary>
	public int nativeWidth = 280;
	public int nativeHeight = 250;

	/// <summary>
	/// Chosen in the Inspector and converted by getAdsPos in Awake.
	/// </summary>
	public admob.nativePosEnums bannerPos;
	public admob.nativePosEnums nativePos;
	public bool smartBanner;

	/// <summary>
	/// Static, so it keeps its value across scene loads; only the first instance to wake performs
	/// the setup and later ones skip it.
	/// </summary>
	public static bool initializeOnce = true;

	void Awake ()
	{
		Time.timeScale = 1;
		if (initializeOnce) {
			initializeOnce = false;
			// Banner, interstitial, native and rewarded-video setup all use the Inspector IDs; the
			// rewarded video is requested here and again each time requestAdmobRewarded is called.
			AdsManager.Instance.initAdmob (BannerId, InterstitialId, getAdsPos (bannerPos), smartBanner);
			AdsManager.Instance.initNativeAds (nativeAdID, nativeWidth, nativeHeight, getAdsPos (nativePos));
			AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo);
			AdsManager.Instance.InitHeyzap (heyzappid);

			AdsManager.Instance.InitAppLovin (AppLovin_sdk_Key);
			AdsManager.Instance.LoadAppLovin ();
			AdsManager.Instance.LoadApLovinRewardedVideo ();

			AdsManager.Instance.InitUnityadd (unityid);
		}
	}
	public void requestAdmobRewarded ()
	{
		AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo);
	}
	public void showAdmobRewarded ()
	{
		AdsManager.Instance.ShowRewardBasedVideo ();
	}

	public void showlargeNativeAd ()
	{
		AdsManager.Instance.showNativeAds ();
	}

	public void showAdmobBanner ()
	{
		AdsManager.Instance.ShowBanner ();
	}

	public void hideLargeNativeAd ()
	{
		AdsManager.Instance.hideNativeAd ();
	}

	public void hideAdmobBanner ()
	{
		AdsManager.Instance.HideBanner ();
	}

	public void showAdmobInterstitial ()
	{
		AdsManager.Instance.ShowInterstitial ();
	}

	public void showApplovinAD ()
	{
		AdsManager.Instance.ShowApLovinRewardedVideo ();
	}

	public void showUnityAD ()
	{
		AdsManager.Instance.ShowUnityADS ();
	}

	public void showHeyzap ()
	{
		AdsManager.Instance.heyzapShow ();
	}

	public void showTestSuite ()
	{
		AdsManager.Instance.showTestSuite ();
	}




	/// <summary>
	/// The nine named positions map to 0 to 8 in order, and any other value (ABSOLUTE) falls back
	/// to 2.
	/// </summary>
	public int getAdsPos (admob.nativePosEnums tempPos)
	{
		// e.g. MIDDLE_RIGHT returns 5, and an unlisted value returns the same 2 as TOP_RIGHT.
		switch (tempPos) {
		case admob.nativePosEnums.TOP_LEFT:
			return 0;//AdPosition.TOP_LEFT;

		case admob.nativePosEnums.TOP_CENTER:
			return 1;// AdPosition.TOP_CENTER;

		case admob.nativePosEnums.TOP_RIGHT:
			return 2;// AdPosition.TOP_RIGHT;

		case admob.nativePosEnums.MIDDLE_LEFT:
			return 3;// AdPosition.CENTER_LEFT;

		case admob.nativePosEnums.MIDDLE_CENTER:
			return 4;//AdPosition.CENTER;

		case admob.nativePosEnums.MIDDLE_RIGHT:
			return 5;//AdPosition.CENTER_RIGHT;


		case admob.nativePosEnums.BOTTOM_LEFT:
			return 6;//AdPosition.BOTTOM_LEFT;

		case admob.nativePosEnums.BOTTOM_CENTER:
			return 7;//AdPosition.BOTTOM_CENTER;

		case admob.nativePosEnums.BOTTOM_RIGHT:
			return 8;//AdPosition.BOTTOM_RIGHT;

		default:
			return 2;

		}
	}

}
