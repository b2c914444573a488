/*
 * Drives the main menu scene. It switches between the menu, level-selection, quit and loading
 * panels, loads level scenes by build index, toggles and saves sound, and opens store pages. Start
 * runs the Loading coroutine, which after five seconds hides the loading panel and shows the menu.
 * Start also reveals one level button per unlocked level from the saved "count" key. The sound
 * toggle writes "sound" as 0 or 1 for other scripts to read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public GameObject MainMenuPanel, LevelSelectionPanel, QuitPanel, LoadingPanel, soundButton;
	public Sprite[] soundImages;
	/// <summary>
	/// True means sound is currently muted; Sound flips it on each call.
	/// </summary>
	public bool volume;
	public GameObject[] lockImages;


	// Use this for initialization
	void Start () {
		StartCoroutine (Loading());
        Time.timeScale = 1;
        int count = PlayerPrefs.GetInt ("count");

		// Hides the first count lock images, so lockImages needs at least count entries; with
		// count 0 every level stays locked.
		for (int i = 0; i < count; i++) {
			lockImages [i].SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so this keeps re-showing the quit panel
		// until the key is released.
		if(Input.GetKey (KeyCode.Escape)){
			MainMenuPanel.SetActive (false);
			LevelSelectionPanel.SetActive (false);
			QuitPanel.SetActive (true);
		}
	}

	public void Play ()
	{
		MainMenuPanel.SetActive (false);
		LevelSelectionPanel.SetActive (true);
	}
    public void Level1()
    {
        LoadingPanel.SetActive(true);
        LevelSelectionPanel.SetActive(false);
        // The coroutine stops when this object is destroyed by the scene change, so its panel swap
        // runs only if the new scene has not replaced this one within five seconds.
        StartCoroutine(Loading());
        Application.LoadLevel(1);
		// Starting level 1 writes count 0 only while nothing is unlocked yet, so saved progress stays.
		if (PlayerPrefs.GetInt ("count") == 0) {
			PlayerPrefs.SetInt ("count", 0);
		}
    }
    public void Level2()
    {
        LoadingPanel.SetActive(true);
        LevelSelectionPanel.SetActive(false);
        StartCoroutine(Loading());
        Application.LoadLevel(2);
    }
    public void Level3()
    {
        LoadingPanel.SetActive(true);
        LevelSelectionPanel.SetActive(false);
        StartCoroutine(Loading());
        Application.LoadLevel(3);
    }
    public void Level4()
    {
        LoadingPanel.SetActive(true);
        LevelSelectionPanel.SetActive(false);
        StartCoroutine(Loading());
        Application.LoadLevel(4);
    }
    public void Level5()
    {
        LoadingPanel.SetActive(true);
        LevelSelectionPanel.SetActive(false);
        StartCoroutine(Loading());
        Application.LoadLevel(5);
    }

    public void Level6()
    {
        LoadingPanel.SetActive(true);
        LevelSelectionPanel.SetActive(false);
        StartCoroutine(Loading());
        Application.LoadLevel(6);
    }
    public void Level7()
    {
        LoadingPanel.SetActive(true);
        LevelSelectionPanel.SetActive(false);
        StartCoroutine(Loading());
        Application.LoadLevel(7);
    }
    public void Level8()
    {
        LoadingPanel.SetActive(true);
        LevelSelectionPanel.SetActive(false);
        StartCoroutine(Loading());
        Application.LoadLevel(8);
    }
    public void Level9()
    {
        LoadingPanel.SetActive(true);
        LevelSelectionPanel.SetActive(false);
        StartCoroutine(Loading());
        Application.LoadLevel(9);
    }
    public void Level10()
    {
        LoadingPanel.SetActive(true);
        LevelSelectionPanel.SetActive(false);
        StartCoroutine(Loading());
        Application.LoadLevel(10);
    }

    public void Back ()
	{
		Application.LoadLevel (0);
	}

	public void Sound ()
	{
		// First press mutes: it shows sprite 1 and saves 0. The next press restores sprite 0 and
		// volume 1 and saves 1. soundImages needs at least two entries.
		if(!volume)
		{
			soundButton.GetComponent<Image>().sprite = soundImages[1];
			AudioListener.volume = 0;
			PlayerPrefs.SetInt("sound",0);
			volume = true;
		} 
		else
		{
			AudioListener.volume = 1;
			soundButton.GetComponent<Image>().sprite = soundImages[0];
			PlayerPrefs.SetInt("sound",1);
			volume = false;
		}
	}

	public void More ()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en");
	}

	public void RateUs ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.main");
	}

	public void QuitYes ()
	{
		Application.Quit();
	}

	public void QuitNo ()
	{
		Application.LoadLevel (0);
	}

	IEnumerator Loading()
	{
		yield return new WaitForSeconds(5);
		LoadingPanel.SetActive(false);
		MainMenuPanel.SetActive(true);
	}



}
