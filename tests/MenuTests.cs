/*
 * Tests for the level menus, the ad waterfalls and the purchase flow, run in a simulated engine.
 * Engine.Frame advances time by the given seconds, Engine.Hold and Engine.Release drive keys, and
 * Engine.urls and Engine.quit record opened links and quitting. PlayerPrefs "count" is read back
 * as the number of unlocked levels, and AdNetwork.log lists each ad call as text that the tests
 * compare in order.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Fresh
{
	/// <summary>
	/// Builds a MainMenu by hand; the loading panel and the ten lock images get Scenes.Panel(true),
	/// and these are the objects the tests later expect the menu to switch off.
	/// </summary>
	static MainMenu BuildMainMenu ()
	{
		var menu = new GameObject ().AddComponent<MainMenu> ();
		menu.MainMenuPanel = Scenes.Panel ();
		menu.LevelSelectionPanel = Scenes.Panel ();
		menu.QuitPanel = Scenes.Panel ();
		menu.LoadingPanel = Scenes.Panel (true);
		menu.soundButton = new GameObject ();
		menu.soundButton.AddComponent<Image> ();
		// Index 1 is the sprite expected while sound is off, index 0 while it is on.
		menu.soundImages = new [] { new Sprite (), new Sprite () };
		menu.lockImages = Enumerable.Range (0, 10).Select (i => Scenes.Panel (true)).ToArray ();
		return menu;
	}

	[Fact]
	public void MainMenuShowsAfterFiveSecondsWithUnlockedLocksHidden ()
	{
		// With count 2, the first two locks are hidden and the third stays visible.
		PlayerPrefs.SetInt ("count", 2);
		var menu = BuildMainMenu ();
		// The first frame starts the timer; 4.5 s is not yet enough, and the next 0.5 s reaches 5
		// s and shows the main menu.
		Engine.Frame (0);
		Engine.Frame (4.5f);
		Assert.False (menu.MainMenuPanel.activeSelf);
		Engine.Frame (0.5f);
		Assert.True (menu.MainMenuPanel.activeSelf);
		Assert.False (menu.LoadingPanel.activeSelf);
		Assert.Equal (new [] { false, false, true }, menu.lockImages.Take (3).Select (l => l.activeSelf));
	}

	[Fact]
	public void MainMenuButtons ()
	{
		// Count is 4 here and loading level 10 below leaves it at 4.
		PlayerPrefs.SetInt ("count", 4);
		var menu = BuildMainMenu ();
		Engine.Frame (0);
		menu.Play ();
		Assert.True (menu.LevelSelectionPanel.activeSelf);
		// The first Sound call mutes (volume 0, pref "sound" 0, sprite 1); the second restores
		// volume 1, pref 1 and sprite 0.
		menu.Sound ();
		Assert.Equal ((0f, 0, menu.soundImages [1]), (AudioListener.volume, PlayerPrefs.GetInt ("sound"), menu.soundButton.GetComponent<Image> ().sprite));
		menu.Sound ();
		Assert.Equal ((1f, 1, menu.soundImages [0]), (AudioListener.volume, PlayerPrefs.GetInt ("sound"), menu.soundButton.GetComponent<Image> ().sprite));
		menu.More ();
		menu.RateUs ();
		// More and RateUs each open one URL.
		Assert.Equal (2, Engine.urls.Count);
		// Escape plus one frame opens the quit panel and hides both other panels.
		Engine.Hold (KeyCode.Escape);
		Engine.Frame (0.1f);
		Assert.Equal ((false, false, true), (menu.MainMenuPanel.activeSelf, menu.LevelSelectionPanel.activeSelf, menu.QuitPanel.activeSelf));
		// Quitting only sets Engine.quit, so the test keeps calling menu methods afterwards.
		menu.QuitYes ();
		Assert.True (Engine.quit);
		menu.Level10 ();
		Assert.Equal ((true, 10, 4), (menu.LoadingPanel.activeSelf, Application.loadedLevel, PlayerPrefs.GetInt ("count")));
		// QuitNo and Back both load scene 0, while Level1 loads scene 1 and leaves count at 4.
		menu.QuitNo ();
		Assert.Equal (0, Application.loadedLevel);
		menu.Level1 ();
		Assert.Equal ((1, 4), (Application.loadedLevel, PlayerPrefs.GetInt ("count")));
		menu.Back ();
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void AdsMenuShowsMainMenuAfterOneSecondWithBannerAndNativeAd ()
	{
		var menu = Scenes.BuildMenu ().menu;
		Engine.Frame (0);
		Assert.True (menu.loading_panal.activeSelf);
		Engine.Frame (1);
		Assert.False (menu.loading_panal.activeSelf);
		Assert.True (menu.main_menu_panal.activeSelf);
		// After the one-second loading screen, the menu requests a banner at position 7 and a
		// native ad at position 4.
		Assert.Equal (new [] { "AdMob banner standard at 7", "AdMob native 280x250 at 4" }, AdNetwork.log);
	}

	[Fact]
	public void AdsMenuButtons ()
	{
		var menu = Scenes.BuildMenu ().menu;
		Engine.Frames (0.5f, 3);
		// Clearing the log keeps the startup banner and native ad out of the assertions below.
		AdNetwork.log.Clear ();
		menu.play ();
		Assert.Equal ((true, false, true), (menu.level_selection.activeSelf, menu.main_menu_panal.activeSelf, menu.GetComponent<AudioSource> ().isPlaying));
		Assert.Equal ("AdMob interstitial", AdNetwork.log.Single ());
		// Escape while level selection is open does not open the quit panel.
		Engine.Hold (KeyCode.Escape);
		Engine.Frame (0.1f);
		Assert.False (menu.quit_panal.activeSelf);
		menu.back ();
		Assert.Equal ((false, true), (menu.level_selection.activeSelf, menu.main_menu_panal.activeSelf));
		menu.soundn ();
		Assert.Equal ((0f, false, true), (AudioListener.volume, menu.soundon.activeSelf, menu.soundoff.activeSelf));
		menu.soundf ();
		Assert.Equal ((1f, true, false), (AudioListener.volume, menu.soundon.activeSelf, menu.soundoff.activeSelf));
		menu.more ();
		Assert.Single (Engine.urls);
		// Releasing first makes the next hold a new press rather than the key still down from
		// before.
		Engine.Release (KeyCode.Escape);
		Engine.Hold (KeyCode.Escape);
		Engine.Frame (0.1f);
		Assert.True (menu.quit_panal.activeSelf);
		Assert.Equal ("AppLovin interstitial", AdNetwork.log.Last ());
		menu.no ();
		Assert.False (menu.quit_panal.activeSelf);
		menu.yes ();
		Assert.True (Engine.quit);
		// Opening the unlock panel hides the native ad, and closing it requests the same native ad
		// again.
		menu.openUnlockPanel ();
		Assert.Equal ((true, false, "AdMob hide native"), (menu.unlockPanel.activeSelf, menu.level_selection.activeSelf, AdNetwork.log.Last ()));
		menu.closeUnlockPanel ();
		Assert.Equal ((false, true, "AdMob native 280x250 at 4"), (menu.unlockPanel.activeSelf, menu.level_selection.activeSelf, AdNetwork.log.Last ()));
	}

	[Fact]
	public void AdsMenuOnceBoughtHidesTheButtonsAndShowsNoAd ()
	{
		// With "adsHide" set and count 9, both purchase buttons are hidden and no screen logs any
		// ad, though Escape still opens the quit panel.
		PlayerPrefs.SetString ("adsHide", "yes");
		PlayerPrefs.SetInt ("count", 9);
		var menu = Scenes.BuildMenu ().menu;
		Engine.Frames (0.5f, 3);
		menu.play ();
		menu.back ();
		Engine.Hold (KeyCode.Escape);
		Engine.Frame (0.1f);
		menu.openUnlockPanel ();
		menu.closeUnlockPanel ();
		Assert.Equal ((false, false, true), (menu.removeAdsbt.activeSelf, menu.unlockLevelsBtn.activeSelf, menu.quit_panal.activeSelf));
		Assert.Empty (AdNetwork.log);
	}

	[Fact]
	public void ChosenLevelLoadsAfterOneSecondAndPlacesThePlayer ()
	{
		// Count 2 leaves the third lock shown, matching the MainMenu test.
		PlayerPrefs.SetInt ("count", 2);
		var scene = Scenes.BuildMenu ();
		Engine.Frame (0);
		Assert.Equal (new [] { false, false, true }, scene.levels.lockimages.Take (3).Select (l => l.activeSelf));
		scene.levels.level3 ();
		Assert.Equal ((true, false, true), (scene.levels.loading.activeSelf, scene.levels.level_selection.activeSelf, scene.levels.GetComponent<AudioSource> ().isPlaying));
		// Half a second after level3 the menu scene is still loaded; at one second scene 4 loads
		// and CGlobals.current_lvl is 3, so level n loads scene n + 1.
		Engine.Frame (0.5f);
		Assert.Equal (0, Application.loadedLevel);
		Engine.Frame (0.5f);
		Assert.Equal ((4, 3), (Application.loadedLevel, CGlobals.current_lvl));

		// The player reads current_lvl 3, uses index 2, activates only lvls[2] and moves to
		// ins[2], which sits at x = 2.
		var player = new GameObject ().AddComponent<instance> ();
		player.lvls = Enumerable.Range (0, 3).Select (i => Scenes.Panel ()).ToList ();
		player.ins = Enumerable.Range (0, 3).Select (i => At (i, 0, 0).transform).ToList ();
		Engine.Frame (0);
		Assert.Equal (2f, player.transform.position.x);
		Assert.Equal (new [] { false, false, true }, player.lvls.Select (l => l.activeSelf));
	}

	[Fact]
	public void FinishedRewardedVideoUnlocksTheNextLevelWhileTheSelectionIsOpen ()
	{
		var scene = Scenes.BuildMenu ();
		Engine.Frame (0);
		// With count at its default 0, a finished rewarded video raises it to 1 and hides the
		// first lock.
		scene.menu.watchVideoBtnFtn ();
		Assert.Equal ("Unity Ads rewarded video", AdNetwork.log.Last ());
		Assert.Equal ((1, false), (PlayerPrefs.GetInt ("count"), scene.levels.lockimages [0].activeSelf));
		// After leaving the menu scene, a rewarded video still plays but count stays 1.
		Application.LoadLevel (2);
		AdsManager.Instance.ShowRewardBasedVideo ();
		Assert.Equal ("AdMob rewarded video", AdNetwork.log.Last ());
		Assert.Equal (1, PlayerPrefs.GetInt ("count"));
	}

	[Fact]
	public void WithNoVideoReadyTheNoVideoTextShowsForTwoSeconds ()
	{
		var menu = Scenes.BuildMenu ().menu;
		Engine.Frame (0);
		// Reset leaves no video ready, so the button shows noVideoText instead; it is still up at
		// 1.5 s, gone at 2 s, and count stays 0.
		AdNetwork.Reset ();
		menu.watchVideoBtnFtn ();
		Assert.True (menu.noVideoText.activeSelf);
		Engine.Frame (1.5f);
		Assert.True (menu.noVideoText.activeSelf);
		Engine.Frame (0.5f);
		Assert.False (menu.noVideoText.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("count"));
	}

	[Fact]
	public void UnpaidOrUnknownPurchaseChangesNothing ()
	{
		var scene = Scenes.BuildMenu ();
		Engine.Frame (0);
		AdNetwork.log.Clear ();
		// Both purchases run before paying is set and change nothing; the paid purchase of an
		// unknown product changes nothing either.
		scene.menu.removeAdsBtnFtn ();
		scene.menu.unlockInapBtnFtn ();
		scene.iap.paying = true;
		PurchaseHandler.instance.Purchase ("unknown");
		Assert.Equal (("", 0, true, true), (PlayerPrefs.GetString ("adsHide"), PlayerPrefs.GetInt ("count"), scene.menu.removeAdsbt.activeSelf, scene.menu.unlockLevelsBtn.activeSelf));
		Assert.Empty (AdNetwork.log);
	}

	[Fact]
	public void PaidPurchasesRemoveAdsAndUnlockAllLevels ()
	{
		var scene = Scenes.BuildMenu ();
		Engine.Frame (0);
		scene.iap.paying = true;
		AdNetwork.log.Clear ();
		// Removing ads stores "yes", hides the banner and native ad and the remove-ads button, but
		// keeps the unlock button.
		scene.menu.removeAdsBtnFtn ();
		Assert.Equal (("yes", false, true), (PlayerPrefs.GetString ("adsHide"), scene.menu.removeAdsbt.activeSelf, scene.menu.unlockLevelsBtn.activeSelf));
		Assert.Equal (new [] { "AdMob hide banner", "AdMob hide native" }, AdNetwork.log);
		// Unlocking sets count to 9, hides its button and hides nine locks.
		scene.menu.unlockInapBtnFtn ();
		Assert.Equal ((9, false), (PlayerPrefs.GetInt ("count"), scene.menu.unlockLevelsBtn.activeSelf));
		Assert.Equal (9, scene.levels.lockimages.Count (l => !l.activeSelf));
	}

	[Fact]
	public void AdSetupRunsOnTheFirstAwakeAloneAndItsButtonsShowEachAd ()
	{
		var ads = Scenes.BuildMenu ().ads;
		Action[] buttons = { ads.showAdmobBanner, ads.hideAdmobBanner, ads.showlargeNativeAd, ads.hideLargeNativeAd, ads.showAdmobInterstitial,
			ads.requestAdmobRewarded, ads.showAdmobRewarded, ads.showApplovinAD, ads.showUnityAD, ads.showHeyzap, ads.showTestSuite };
		// Eleven presses give ten log entries, so one of the two rewarded AdMob presses logs
		// nothing.
		foreach (var press in buttons) press ();
		Assert.Equal (new [] { "AdMob banner standard at 7", "AdMob hide banner", "AdMob native 280x250 at 4", "AdMob hide native", "AdMob interstitial",
			"AdMob rewarded video", "AppLovin rewarded video", "Unity Ads video", "Heyzap interstitial", "Heyzap test suite" }, AdNetwork.log);

		// Reset clears every network, and building the menu a second time does not set them up
		// again, so none of these presses shows an ad.
		AdNetwork.Reset ();
		Scenes.BuildMenu ();
		ads.showAdmobBanner ();
		ads.showAdmobInterstitial ();
		ads.showUnityAD ();
		ads.showHeyzap ();
		ads.showApplovinAD ();
		Assert.Empty (AdNetwork.log);
	}

	[Fact]
	public void AdPositionsFollowTheEnumNames ()
	{
		var ads = new GameObject ().AddComponent<adInitialize> ();
		var names = new [] { "TOP_LEFT", "TOP_CENTER", "TOP_RIGHT", "MIDDLE_LEFT", "MIDDLE_CENTER", "MIDDLE_RIGHT", "BOTTOM_LEFT", "BOTTOM_CENTER", "BOTTOM_RIGHT", "ABSOLUTE" };
		// The nine named positions map to 0 through 8 in order; ABSOLUTE maps to 2, the same as
		// TOP_RIGHT.
		Assert.Equal (new [] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 2 }, names.Select (n => ads.getAdsPos (Enum.Parse<admob.nativePosEnums> (n))));
	}

	[Fact]
	public void WaterfallsShowTheFirstReadyNetworkInTheirOrder ()
	{
		var ads = AdsManager.Instance;
		// Runs one waterfall on an empty log and joins what it showed, so an empty result means no
		// network was ready.
		string shown (Action waterfall)
		{
			AdNetwork.log.Clear ();
			waterfall ();
			return string.Join ("; ", AdNetwork.log);
		}
		// Only AdMob is ready, so each waterfall that includes it falls through to AdMob, while
		// the quit waterfall, which has no AdMob step, shows nothing.
		ads.initAdmob ("", "interstitial-unit", 0, false);
		ads.RequestRewardBasedVideo ("rewarded-unit");
		Assert.Equal ("AdMob interstitial", shown (ads.failHeyzappUnityAdmob));
		Assert.Equal ("AdMob interstitial", shown (ads.PauseUnityHeyzappAdmob));
		Assert.Equal ("", shown (ads.QuitApplovinHeyzappUnity));
		Assert.Equal ("AdMob rewarded video", shown (ads.ShowRewardedUnityAdmobADS));
		// Once Heyzap is ready, it wins over AdMob in the pause and fail orders and is the first
		// ready network in the quit order.
		ads.InitHeyzap ("heyzap-unit");
		Assert.Equal ("Heyzap interstitial", shown (ads.PauseUnityHeyzappAdmob));
		Assert.Equal ("Heyzap interstitial", shown (ads.QuitApplovinHeyzappUnity));
		Assert.Equal ("AdMob interstitial", shown (ads.CompleteUnityAdmob));
		// Unity Ads comes before Heyzap in the pause order but after it in the fail order, and it
		// takes over the complete and rewarded waterfalls.
		ads.InitUnityadd ("unity-unit");
		Assert.Equal ("Heyzap interstitial", shown (ads.failHeyzappUnityAdmob));
		Assert.Equal ("Unity Ads video", shown (ads.CompleteUnityAdmob));
		Assert.Equal ("Unity Ads video", shown (ads.PauseUnityHeyzappAdmob));
		Assert.Equal ("Unity Ads rewarded video", shown (ads.ShowRewardedUnityAdmobADS));
		// AppLovin is first in the quit order once it is set up and loaded.
		ads.InitAppLovin ("applovin-key");
		ads.LoadAppLovin ();
		Assert.Equal ("AppLovin interstitial", shown (ads.QuitApplovinHeyzappUnity));
		// After a reset with only Unity Ads ready, both the fail and quit waterfalls fall through
		// to it.
		AdNetwork.Reset ();
		ads.InitUnityadd ("unity-unit");
		Assert.Equal ("Unity Ads video", shown (ads.failHeyzappUnityAdmob));
		Assert.Equal ("Unity Ads video", shown (ads.QuitApplovinHeyzappUnity));
	}
}
