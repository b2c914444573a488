/*
 * Runs the level-selection screen: it hides lock images for unlocked levels and starts a chosen
 * level after a short loading panel. Each levelN button hides the selection panel, shows loading,
 * plays this object's AudioSource and records N. loading_panel then waits one second, stores N in
 * CGlobals.current_lvl for the gameplay scripts and loads build index N + 1. Unlock progress is
 * the saved "count" key, which also decides how many lock images are hidden.
 */
using UnityEngine;
using System.Collections;
public class levels : MonoBehaviour {

	public GameObject[] lockimages;
	public GameObject loading;
	public GameObject level_selection;
	private int levelNo;

	public static int CarSelect;
	/// <summary>
	/// Points at the most recently started instance.
	/// </summary>
	public static levels instance;

	// Use this for initialization
	void Start()
	{
		instance = this;
		int count = PlayerPrefs.GetInt ("count");
		Debug.Log ("After Player: " + count);
		// lockimages needs at least count entries; count 0 leaves every level locked.
		for (int i = 0; i < count; i++) {
			lockimages [i].SetActive (false);
		}

	}

    public void unlockAllLevels()
    {
        // Writes 9 and reads it back, so the first nine lock images are hidden.
        PlayerPrefs.SetInt("count", 9);
        int count = PlayerPrefs.GetInt("count");
        for (int i = 0; i < count; i++)
        {
            lockimages[i].SetActive(false);
        }
    }

    public void unlockNextLevel()
    {
        // Adds one to the saved count and hides that many lock images; e.g. 2 becomes 3 and three
        // buttons unlock.
        PlayerPrefs.SetInt("count", PlayerPrefs.GetInt("count")+1);
        int count = PlayerPrefs.GetInt("count");
        for (int i = 0; i < count; i++)
        {
            lockimages[i].SetActive(false);
        }
    }

	// Update is called once per frame
	void Update()
	{


	}

	public void level1()
	{
		// Only writes count when it already reads 0; a missing key also reads 0, so this stores an
		// explicit 0 without lowering saved progress.
		if (PlayerPrefs.GetInt ("count") == 0) {
			PlayerPrefs.SetInt ("count", 0);
		}
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());

		GetComponent<AudioSource> ().Play ();
		levelNo = 1;
	}


	public void level2()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());

		GetComponent<AudioSource> ().Play ();
		levelNo = 2;
	}


	public void level3()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());

		GetComponent<AudioSource> ().Play ();
		levelNo = 3;
	}

	public void level4()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());

		GetComponent<AudioSource> ().Play ();
		levelNo = 4;
	}


	public void level5()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());

		GetComponent<AudioSource> ().Play ();
		levelNo = 5;
	}

	public void level6()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());

		GetComponent<AudioSource> ().Play ();
		levelNo = 6;
	}


	public void level7()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());

		GetComponent<AudioSource> ().Play ();
		levelNo = 7;
	}


	public void level8()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());

		GetComponent<AudioSource> ().Play ();
		levelNo = 8;
	}

    public void level9()
    {
        level_selection.SetActive(false);
        loading.SetActive(true);
        StartCoroutine(loading_panel());

        GetComponent<AudioSource>().Play();
        levelNo = 9;
    }

    public void level10()
    {
        level_selection.SetActive(false);
        loading.SetActive(true);
        StartCoroutine(loading_panel());

        GetComponent<AudioSource>().Play();
        levelNo = 10;
    }


    public void level11()
    {
        level_selection.SetActive(false);
        loading.SetActive(true);
        StartCoroutine(loading_panel());

        GetComponent<AudioSource>().Play();
        levelNo = 11;
    }

    public void level12()
    {
        level_selection.SetActive(false);
        loading.SetActive(true);
        StartCoroutine(loading_panel());

        GetComponent<AudioSource>().Play();
        levelNo = 12;
    }

    IEnumerator loading_panel()
	{
		// WaitForSeconds runs on scaled time, so this wait does not finish while timeScale is 0.
		yield return new WaitForSeconds (1f);
		// Set before the scene loads so that instance and lerp_cam in the new scene read the
		// chosen level in their Start.
		CGlobals.current_lvl = levelNo;

		// Each level N maps to build index N + 1, e.g. level 12 loads scene 13; any other levelNo
		// loads nothing.
		if (levelNo == 1) {
            Application.LoadLevel (2);
		}

		if (levelNo == 2) {
            Application.LoadLevel(3);
        }

		if (levelNo == 3) {
            Application.LoadLevel(4);
        }

		if (levelNo == 4) {
            Application.LoadLevel(5);
        }

		if (levelNo == 5) {
            Application.LoadLevel(6);
        }

		if (levelNo == 6) {
            Application.LoadLevel(7);
        }

		if (levelNo == 7) {
            Application.LoadLevel(8);
        }

		if (levelNo == 8) {
            Application.LoadLevel(9);
        }

        if (levelNo == 9)
        {
            Application.LoadLevel(10);
        }

        if (levelNo == 10)
        {
            Application.LoadLevel(11);
        }

        if (levelNo == 11)
        {
            Application.LoadLevel(12);
        }

        if (levelNo == 12)
        {
            Application.LoadLevel(13);
        }
    }
}
