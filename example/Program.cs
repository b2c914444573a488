/*
 * Walks the game from the menu through level selection into level 1 and a completed run, running
 * frames by hand and printing after each step the scene index, the saved count and the ads
 * AdNetwork recorded.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

// The start: does the engine's part for a walk from the menu to a completed level.
var scene = Scenes.BuildMenu ();
var menu = scene.menu;
void Say (string step) => Console.WriteLine ($"{step}: scene {Application.loadedLevel}, count {PlayerPrefs.GetInt ("count")}, ads [{string.Join ("; ", AdNetwork.log)}]");

Engine.Frame (0);
Say ($"menu scene starts: loading panel {menu.loading_panal.activeSelf}, main menu {menu.main_menu_panal.activeSelf}");
Engine.Frame (1);
Say ($"after 1 s: loading panel {menu.loading_panal.activeSelf}, main menu {menu.main_menu_panal.activeSelf}");

menu.play ();
Say ($"play: level selection {menu.level_selection.activeSelf}");

// Cleared so the next print lists only this step's ads.
AdNetwork.log.Clear ();
scene.levels.level1 ();
Say ($"level 1: loading panel {menu.loading_panal.activeSelf}");
Engine.Frame (1);
Say ($"after 1 s: current level {CGlobals.current_lvl}");

AdNetwork.log.Clear ();
var level = Scenes.BuildLevel ();
Engine.Frame (0);
// Imitates the car touching an object tagged complete by sending the collision straight to its
// scripts.
level.car.SendMessage ("OnCollisionEnter", new Collision (new GameObject { tag = "complete" }));
Say ($"\"complete\" hit: complete panel {level.ends.comp.activeSelf}");
Engine.Frames (0.25f, 4);
Say ($"after 1 s: time scale {Time.timeScale}");
