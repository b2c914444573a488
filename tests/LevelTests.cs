/*
 * Drives level-scene scripts frame by frame through Engine and checks panels, time scale, saved
 * count, loaded scene and the ads AdNetwork recorded. Most tests load a level index before
 * building, so the built objects belong to that scene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests : Fresh
{
	[Fact]
	public void LoadingOpensSceneOneAfterOneScaledSecond ()
	{
		new GameObject ().AddComponent<loading> ();
		Engine.Frame (0);
		// With time scale 0 the 5-second frame adds no scaled time, so the wait still needs a full
		// second after this.
		Time.timeScale = 0;
		Engine.Frame (5);
		Time.timeScale = 1;
		Engine.Frame (0.5f);
		Assert.Equal (0, Application.loadedLevel);
		// 0.5 + 0.5: scene 1 loads on the frame that completes one scaled second.
		Engine.Frame (0.5f);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LevelPlayHits ()
	{
		// Loaded first: objects built earlier would compare equal to null after this load.
		Application.LoadLevel (3);
		PlayerPrefs.SetInt ("count", 2);
		var level = Scenes.BuildLevel ();
		Time.timeScale = 0;
		// The test expects the level's Start to put time scale back to 1.
		Engine.Frame (0);
		Assert.Equal (1, Time.timeScale);
		Hit (level.car, "E2");
		Assert.Equal (new [] { true, false, true, true }, level.enemies.Select (e => e.moving));
		Hit (level.car, "Success");
		Assert.Equal ((true, false, false, 0f), (level.gui.levelCompletePanel.activeSelf, level.gui.gameOverPanel.activeSelf, level.gui.pauseButton.activeSelf, Time.timeScale));
		Assert.Equal (3, PlayerPrefs.GetInt ("count"));
		Hit (level.car, "Success");
		Assert.Equal (3, PlayerPrefs.GetInt ("count"));
		Hit (level.car, "Water");
		Assert.True (level.gui.levelFailPanel.activeSelf);
	}

	[Fact]
	public void SuccessInTheLastSceneShowsGameOver ()
	{
		// Scene 10 with count 9: Success is expected to show game over instead of the complete
		// panel, with count reaching 10.
		Application.LoadLevel (10);
		PlayerPrefs.SetInt ("count", 9);
		var level = Scenes.BuildLevel ();
		Engine.Frame (0);
		Hit (level.car, "Success");
		Assert.Equal ((false, true, 10), (level.gui.levelCompletePanel.activeSelf, level.gui.gameOverPanel.activeSelf, PlayerPrefs.GetInt ("count")));
	}

	[Fact]
	public void LevelPlayButtons ()
	{
		Application.LoadLevel (3);
		var gui = Scenes.BuildLevel ().gui;
		Engine.Frame (0);
		// A held Escape counts as pressed in the next frame only, and is expected to pause.
		Engine.Hold (KeyCode.Escape);
		Engine.Frame (0.1f);
		Assert.Equal ((true, false, 0f), (gui.pausePanel.activeSelf, gui.pauseButton.activeSelf, Time.timeScale));
		Engine.Release (KeyCode.Escape);
		gui.GameResume ();
		Assert.Equal ((false, true, 1f), (gui.pausePanel.activeSelf, gui.pauseButton.activeSelf, Time.timeScale));
		gui.GamePause ();
		Assert.Equal ((true, false, 0f), (gui.pausePanel.activeSelf, gui.pauseButton.activeSelf, Time.timeScale));
		gui.RestartRetry ();
		Assert.Equal ((3, 1f), (Application.loadedLevel, Time.timeScale));
		// RestartRetry left scene 3, so NextLevel is expected to load 4.
		gui.NextLevel ();
		Assert.Equal (4, Application.loadedLevel);
		gui.MainMenu ();
		Assert.Equal (0, Application.loadedLevel);
	}

	static Scenes.Level BuildLevelWithAds ()
	{
		// Builds the menu first so adInitialize loads the ad networks; loading scene 3 then makes
		// the menu objects compare equal to null.
		Scenes.BuildMenu ();
		Application.LoadLevel (3);
		PlayerPrefs.SetInt ("count", 1);
		var level = Scenes.BuildLevel ();
		Engine.Frame (0);
		return level;
	}

	[Fact]
	public void CompleteShowsItsPanelAndAfterOneSecondTheCompleteAds ()
	{
		var level = BuildLevelWithAds ();
		// By the level's first frame the banner shows as a smart banner at position 7 and the
		// native ad is hidden.
		Assert.Equal (new [] { "AdMob banner smart at 7", "AdMob hide native" }, AdNetwork.log);
		AdNetwork.log.Clear ();
		Hit (level.car, "complete");
		Assert.Equal ((true, 2, 0f), (level.ends.comp.activeSelf, PlayerPrefs.GetInt ("count"), AudioListener.volume));
		Engine.Frame (0.5f);
		Assert.Empty (AdNetwork.log);
		Engine.Frame (0.5f);
		// After one second the banner switches to standard, the native ad shows at 280x250, and
		// CompleteUnityAdmob picks the Unity Ads video.
		Assert.Equal (new [] { "AdMob banner standard at 7", "AdMob native 280x250 at 4", "Unity Ads video" }, AdNetwork.log);
		Assert.Equal (0, Time.timeScale);
		// The count goes up only once per level: 2 stays.
		Hit (level.car, "complete");
		Assert.Equal (2, PlayerPrefs.GetInt ("count"));
	}

	[Fact]
	public void FailAndPauseShowTheirPanelsAndAfterOneSecondTheirAds ()
	{
		var level = BuildLevelWithAds ();
		// Clears the log, runs one second, sets time scale back to 1 so the next wait's frames add
		// scaled time, and returns the last ad.
		string adsAfterOneSecond ()
		{
			AdNetwork.log.Clear ();
			Engine.Frames (0.5f, 2);
			Time.timeScale = 1;
			return AdNetwork.log.Last ();
		}
		Hit (level.car, "Finish");
		Assert.True (level.ends.fail.activeSelf);
		Assert.Equal ("Heyzap interstitial", adsAfterOneSecond ());
		level.ends.fail.SetActive (false);
		level.ends.stop ();
		Assert.True (level.ends.fail.activeSelf);
		Assert.Equal ("Heyzap interstitial", adsAfterOneSecond ());
		// Pause uses the Unity-first chain, so the Unity Ads video shows.
		level.ends.pause ();
		Assert.True (level.ends.paused.activeSelf);
		Assert.Equal ("Unity Ads video", adsAfterOneSecond ());
		Time.timeScale = 0;
		level.ends.resume ();
		Assert.Equal ((false, 1f, 1f, "AdMob hide native"), (level.ends.paused.activeSelf, Time.timeScale, AudioListener.volume, AdNetwork.log.Last ()));
		// Resuming before the second is up is expected to cancel the pending pause ad: the last
		// entry stays the native hide.
		level.ends.pause ();
		level.ends.resume ();
		Engine.Frames (0.5f, 2);
		Assert.Equal ((1f, "AdMob hide native"), (Time.timeScale, AdNetwork.log.Last ()));
	}

	[Fact]
	public void LevelEndButtonsLoadTheirScenes ()
	{
		var level = BuildLevelWithAds ();
		level.ends.restart ();
		Assert.Equal ((3, 1f), (Application.loadedLevel, Time.timeScale));
		// restart left the scene, so ends compares equal to null; its methods can still be called
		// directly.
		Assert.True (level.ends == null);
		level.ends.next ();
		Assert.Equal (0, Application.loadedLevel);
		Application.LoadLevel (3);
		level.ends.menu ();
		Assert.Equal ((0, "AdMob interstitial"), (Application.loadedLevel, AdNetwork.log.Last ()));
	}

	[Fact]
	public void LevelEndShowsNoAdWhileAdsAreRemoved ()
	{
		// Set before building, so not even the level-start banner is expected; the log stays empty
		// through every end.
		PlayerPrefs.SetString ("adsHide", "yes");
		var level = BuildLevelWithAds ();
		Hit (level.car, "complete");
		Hit (level.car, "Finish");
		level.ends.pause ();
		Engine.Frame (1);
		level.ends.resume ();
		level.ends.menu ();
		Assert.Empty (AdNetwork.log);
	}

	[Fact]
	public void CrashOnTerrainFailsAndFreezesTime ()
	{
		var car = new GameObject ();
		var crash = car.AddComponent<CubeHit> ();
		crash.levelFailPanel = Scenes.Panel ();
		crash.pauseButton = Scenes.Panel (true);
		// Only Terrain counts as a crash; an Untagged hit changes nothing.
		Hit (car, "Untagged");
		Assert.False (crash.levelFailPanel.activeSelf);
		Hit (car, "Terrain");
		Assert.Equal ((true, false, 0f), (crash.levelFailPanel.activeSelf, crash.pauseButton.activeSelf, Time.timeScale));
	}

	[Fact]
	public void InLevelUIButtons ()
	{
		var ui = new GameObject ().AddComponent<UIManager> ();
		ui.pause_panal = Scenes.Panel ();
		ui.pause ();
		Assert.Equal ((true, 0f), (ui.pause_panal.activeSelf, Time.timeScale));
		ui.Resume ();
		Assert.Equal ((false, 1f), (ui.pause_panal.activeSelf, Time.timeScale));
		var modes = new [] { (false, false), (true, false), (false, true), (false, false) };
		// Select runs lazily while Assert compares, recording the flags before each switch: three
		// modes cycle back to both false.
		Assert.Equal (modes, modes.Select (m => { var now = (CGlobals.isStaring, CGlobals.isTilt); ui.ControlSwitch (); return now; }));
		CGlobals.isNextLevel = true;
		Application.LoadLevel (5);
		ui.MainMenu_ ();
		Assert.Equal ((0, true), (Application.loadedLevel, CGlobals.isNextLevel));
		ui.MainMenu ();
		Assert.False (CGlobals.isNextLevel);
		Time.timeScale = 0;
		ui.Restart ();
		Assert.Equal ((2, 1f), (Application.loadedLevel, Time.timeScale));
		ui.icon_1 ();
		ui.icon_2 ();
		Assert.Equal (2, Engine.urls.Distinct ().Count ());
	}

	[Fact]
	public void LevelIntroMovesTheCameraThenHandsOverToTheCar ()
	{
		CGlobals.current_lvl = 2;
		var cam = new GameObject ().AddComponent<lerp_cam> ();
		cam.target = At (0, 7, 0).transform;
		cam.RCCcam = Scenes.Panel (true);
		cam.init_pos = At (0, 0, 0);
		cam.toward = At (0, 0, 10);
		cam.end_lerpPos = At (0, 0, 0);
		cam.target_2 = At (7, 0, 0);
		cam.end_target = new [] { At (0, 0, 0), At (-10, 0, 0) }.ToList ();
		cam.civil = Enumerable.Range (0, 4).Select (i => Scenes.Panel (i != 3)).ToList ();
		cam.civil.ForEach (c => c.AddComponent<Animation> ());
		var hud = new GameObject ().AddComponent<activate> ();
		hud.rccCam = cam.RCCcam;
		hud.HUD = Scenes.Panel ();

		Engine.Frame (0);
		// Seven quarter-second frames, 1.75 s: the camera is expected halfway up, 3.5 of the 7 to
		// the target.
		Engine.Frames (0.25f, 7);
		Assert.Equal (3.5f, cam.transform.position.y, 3);
		Engine.Frames (0.25f, 7);
		Assert.Equal (7f, cam.transform.position.y, 3);
		// By 3.5 s the third civilian has moved 0.75 along z and animates, while the first is
		// still at z 0.
		Assert.Equal (0.75f, cam.civil [2].transform.position.z, 3);
		Assert.True (cam.civil [2].GetComponent<Animation> ().isPlaying);
		Assert.Equal (0f, cam.civil [0].transform.position.z);
		// Nine more frames keep the HUD and car camera off; the next frame, 6 s after the first,
		// turns both on.
		Engine.Frames (0.25f, 9);
		Assert.False (hud.HUD.activeSelf || hud.rccCam.activeSelf);
		Engine.Frame (0.25f);
		Assert.True (hud.HUD.activeSelf && hud.rccCam.activeSelf);

		// Setting the static flags starts the end move: in 3.5 s the camera reaches x 7 and the
		// fourth civilian, hidden until now, shows at x -0.7.
		lerp_cam.end_isLerp = lerp_cam.isLerp = true;
		Engine.Frames (0.25f, 14);
		Assert.Equal (7f, cam.transform.position.x, 3);
		Assert.True (cam.civil [3].activeSelf);
		Assert.Equal (-0.7f, cam.civil [3].transform.position.x, 3);
	}

	[Fact]
	public void BlinkSwapsTexturesAndTheWheelTurns ()
	{
		var sign = new GameObject ();
		var material = sign.AddComponent<Renderer> ().material;
		var blink = sign.AddComponent<blink> ();
		blink.a = new Texture ();
		blink.b = new Texture ();
		blink.c = new Texture ();
		var wheel = new GameObject ().AddComponent<WheelMove> ();
		Engine.Frame (0);
		var seen = Enumerable.Range (0, 4).Select (i => { Engine.Frame (0.25f); return material.mainTexture; }).ToArray ();
		Assert.Equal (new [] { blink.a, blink.b, blink.c, blink.a }, seen);
		// After one second the wheel's quaternion x is sin 50°, which matches a 100-degree turn
		// about x.
		Assert.Equal (Math.Sin (50 * Math.PI / 180), wheel.transform.rotation.x, 4);
	}

	[Fact]
	public void SoundGuardMutesWhileEnabledAndRestoresSavedSound ()
	{
		PlayerPrefs.SetInt ("sound", 1);
		// Adding it to an active object runs OnEnable, which is expected to mute.
		var guard = new GameObject ().AddComponent<SoundController> ();
		Assert.Equal (0, AudioListener.volume);
		guard.enabled = false;
		Assert.Equal (1, AudioListener.volume);
		guard.enabled = true;
		PlayerPrefs.SetInt ("sound", 0);
		AudioListener.volume = 1;
		// Deactivating the object also sends OnDisable, which writes the saved 0 over the volume.
		guard.gameObject.SetActive (false);
		Assert.Equal (0, AudioListener.volume);
	}
}
