/*
 * Returns handles to the built scripts so the example and tests can drive them. Fields are filled
 * after AddComponent: on an active object any Awake has already run by then, but Start waits for
 * the first Engine.Frame, so the fields are in place by Start. An object belongs to the scene
 * loaded when it is made, so a caller loads the level's index before BuildLevel.
 */
using System.Linq;
using Sdkbox;
using UnityEngine;

// Builds from the real scripts the objects that the menu and a level scene would hold, as the engine
// would load them: inspector fields filled, panels hidden until shown.
public static class Scenes
{
	public class Menu
	{
		public main_menu menu;
		public levels levels;
		public IAP iap;
		public adInitialize ads;
	}

	public class Level
	{
		public GameObject car;
		public GamePlayGUI gui;
		public comp_fail ends;
		public SWS.splineMove[] enemies;
	}

	/// <summary>
	/// Hidden unless asked otherwise, as panels start out; the buttons the scripts later hide are
	/// passed in shown.
	/// </summary>
	public static GameObject Panel (bool shown = false)
	{
		var panel = new GameObject ();
		panel.SetActive (shown);
		return panel;
	}

	public static Menu BuildMenu ()
	{
		// Built hidden so anything adInitialize runs on waking waits until every id below is set;
		// SetActive(true) then runs it with the fields in place.
		var ads = Panel ();
		var init = ads.AddComponent<adInitialize> ();
		// Each id is its field name plus -unit, so none is empty.
		foreach (var id in new [] { "BannerId", "InterstitialId", "unityid", "heyzappid", "admobRewardedVideo" })
			Engine.Set (init, id, id + "-unit");
		init.nativeAdID = "native-unit";
		init.bannerPos = admob.nativePosEnums.BOTTOM_CENTER;
		init.nativePos = admob.nativePosEnums.MIDDLE_CENTER;
		ads.SetActive (true);

		var canvas = new GameObject ("menu");
		canvas.AddComponent<AudioSource> ();
		var menu = canvas.AddComponent<main_menu> ();
		menu.level_selection = Panel ();
		menu.quit_panal = Panel ();
		menu.loading_panal = Panel ();
		menu.main_menu_panal = Panel ();
		menu.soundon = Panel (true);
		menu.soundoff = Panel ();
		menu.removeAdsbt = Panel (true);
		menu.unlockLevelsBtn = Panel (true);
		menu.unlockPanel = Panel ();
		menu.noVideoText = Panel ();

		var selection = new GameObject ("levels");
		selection.AddComponent<AudioSource> ();
		var levels = selection.AddComponent<levels> ();
		levels.lockimages = Enumerable.Range (0, 12).Select (i => Panel (true)).ToArray ();
		// The level selection shares the menu's loading and selection panels, so both scripts
		// toggle the same objects.
		levels.loading = menu.loading_panal;
		levels.level_selection = menu.level_selection;

		var shop = new GameObject ("shop");
		var iap = shop.AddComponent<IAP> ();
		iap.products = new [] {
			new ProductDescription { name = "remove_ads", id = "com.example.game.remove_ads" },
			new ProductDescription { name = "unlock_all_levels", id = "com.example.game.unlock_all_levels" }
		};
		shop.AddComponent<PurchaseHandler> ();
		return new Menu { menu = menu, levels = levels, iap = iap, ads = init };
	}

	public static Level BuildLevel ()
	{
		var car = new GameObject ("car");
		car.AddComponent<AudioSource> ();
		var gui = car.AddComponent<GamePlayGUI> ();
		var ends = car.AddComponent<comp_fail> ();
		// Both scripts on the car hold the same complete, fail and pause panels.
		gui.levelCompletePanel = ends.comp = Panel ();
		gui.levelFailPanel = ends.fail = Panel ();
		gui.pausePanel = ends.paused = Panel ();
		gui.gameOverPanel = Panel ();
		gui.pauseButton = Panel (true);
		var enemies = Enumerable.Range (0, 4).Select (i => new GameObject ("enemy").AddComponent<SWS.splineMove> ()).ToArray ();
		gui.Enemy1 = enemies [0].gameObject;
		gui.Enemy2 = enemies [1].gameObject;
		gui.Enemy3 = enemies [2].gameObject;
		gui.Enemy4 = enemies [3].gameObject;
		return new Level { car = car, gui = gui, ends = ends, enemies = enemies };
	}
}
