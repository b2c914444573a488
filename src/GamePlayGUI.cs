/*
 * Runs a level's in-game UI. Collisions on this object decide failure, enemy stops and success,
 * and buttons pause, resume, restart or change scene. Each end state shows a panel, hides the
 * pause button and freezes time with timeScale 0, and the scene-loading buttons set it back to 1.
 * Success also records progress in the saved "count" key that the menus read.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayGUI : MonoBehaviour {

	public GameObject levelCompletePanel, levelFailPanel, pausePanel, gameOverPanel, pauseButton;
	public GameObject Enemy1,Enemy2,Enemy3,Enemy4;
	// Use this for initialization
	void Start () {
		// A previous scene may have left time frozen at 0.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey (KeyCode.Escape)){
			pausePanel.SetActive (true);
			pauseButton.SetActive (false);
			Time.timeScale = 0;
		}
	}

	public void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag == "Water"){
			levelFailPanel.SetActive (true);
			pauseButton.SetActive (false);
			Time.timeScale = 0;
		}
		if (col.gameObject.tag == "E1") {
			Enemy1.GetComponent<SWS.splineMove> ().Stop ();
		}
		if (col.gameObject.tag == "E2") {
			Enemy2.GetComponent<SWS.splineMove> ().Stop ();
		}
		if (col.gameObject.tag == "E3") {
			Enemy3.GetComponent<SWS.splineMove> ().Stop ();
		}
		if (col.gameObject.tag == "E4") {
			Enemy4.GetComponent<SWS.splineMove> ().Stop ();
		}
		if (col.gameObject.tag == "Success") {
			// Build index 10 counts as the last level, so it shows the game-over panel instead of
			// level complete.
			if (Application.loadedLevel == 10) {
				gameOverPanel.SetActive (true);
				pauseButton.SetActive (false);
				Time.timeScale = 0;
				int count = PlayerPrefs.GetInt ("count");
				// count rises by one only when this scene's index is above it; e.g. count 3 in
				// scene 5 becomes 4, while replaying scene 2 leaves it unchanged.
				if (Application.loadedLevel > count) {
					count++;
					PlayerPrefs.SetInt ("count", count);
				}
			} else {
				levelCompletePanel.SetActive (true);
				pauseButton.SetActive (false);
				Time.timeScale = 0;

				int count = PlayerPrefs.GetInt ("count");
				if (Application.loadedLevel > count) {
					count++;
					PlayerPrefs.SetInt ("count", count);
				}
			}
		
		}


	}
		
	public void GamePause ()
	{
		pauseButton.SetActive (false);
		pausePanel.SetActive (true);
		Time.timeScale = 0;
	}
	public void GameResume ()
	{
		pausePanel.SetActive (false);
		pauseButton.SetActive (true);
		Time.timeScale = 1;
	}
	public void MainMenu ()
	{
		Application.LoadLevel (0);
	}
	public void RestartRetry ()
	{
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
	}
	public void NextLevel ()
	{
		Application.LoadLevel (Application.loadedLevel + 1);
		Time.timeScale = 1;
	}
}
