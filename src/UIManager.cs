/*
 * Handles pause, resume, scene changes and store-page buttons for a gameplay scene, and cycles the
 * control mode kept in CGlobals.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {
    public GameObject pause_panal;
    public GameObject HUD;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Pauses the game.
    /// </summary>
    public void pause()
    {
        pause_panal.SetActive(true);
        // Setting timeScale to 0 halts physics and time-based motion until Resume sets it back to
        // 1.
        Time.timeScale = 0;
    }

    public void GameOver()
    {
       
    }

	public void Resume()
	{
		pause_panal.SetActive (false);
		Time.timeScale = 1;
	}
	
	public void MainMenu()
	{
        CGlobals.isNextLevel = false;
		Application.LoadLevel (0);
	}

    public void MainMenu_()
    {
        Application.LoadLevel(0);
    }
	
	public void Restart()
	{
		Time.timeScale = 1;
        // Reloads build index 2 whatever scene is active.
        Application.LoadLevel(2);
	}
    

    /// <summary>
    /// Cycles three modes: neither flag, then isStaring, then isTilt, then neither again. If both
    /// flags were set, the first branch clears them both.
    /// </summary>
    public void ControlSwitch()
    {
        if (CGlobals.isTilt)
        {
            CGlobals.isStaring = false;
            CGlobals.isTilt = false;
        }
        else if (!CGlobals.isStaring)
        {
            CGlobals.isStaring = true;
            CGlobals.isTilt = false;
        }
        else if (!CGlobals.isTilt)
        {
            CGlobals.isStaring = false;
            CGlobals.isTilt = true;
        }
       
    }

    public void icon_1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.one");
    }

    public void icon_2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.two");
    }
}
