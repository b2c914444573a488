/*
 * Handles a level's end states and pause menu, and shows ads to match each state. Collisions
 * tagged "complete" or "Finish" mute audio and show the complete or fail panel. One second later
 * an ad method freezes time and shows banner, native and full-screen ads. The buttons restore
 * audio, time and the gameplay banner, then reload or leave the scene. Every ad call is skipped
 * when the saved "adsHide" string is "yes".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class comp_fail : MonoBehaviour {
	public GameObject fail,comp, paused;


	void Awake()
	{
		
	}
	// Use this for initialization
	void Start () {
		gamePlayads ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void failAds ()
	{
		Time.timeScale = 0;
		if (PlayerPrefs.GetString ("adsHide") != "yes") {
			AdsManager.Instance.isSmartBanner = false;
			AdsManager.Instance.ShowBanner ();
			AdsManager.Instance.showNativeAds ();
			AdsManager.Instance.failHeyzappUnityAdmob ();
		}
	}

	void compAds ()
	{
		Time.timeScale = 0;
		if (PlayerPrefs.GetString ("adsHide") != "yes") {
			AdsManager.Instance.isSmartBanner = false;
			AdsManager.Instance.ShowBanner ();
			AdsManager.Instance.showNativeAds ();
			AdsManager.Instance.CompleteUnityAdmob ();

		}
	}

	void gamePlayads ()
	{
		if (PlayerPrefs.GetString ("adsHide") != "yes") {
			// During play a smart banner is shown and the native ad is hidden; the end-state
			// methods switch back to a standard banner with the native ad.
			AdsManager.Instance.isSmartBanner = true;
			AdsManager.Instance.ShowBanner ();
			AdsManager.Instance.hideNativeAd ();

		}
	}

	void pauseAds ()
	{
		Time.timeScale = 0;
		if (PlayerPrefs.GetString ("adsHide") != "yes") {
			AdsManager.Instance.isSmartBanner = false;
			AdsManager.Instance.ShowBanner ();
			AdsManager.Instance.showNativeAds ();
			AdsManager.Instance.PauseUnityHeyzappAdmob ();
		}
	}

	public void OnCollisionEnter(Collision col)
	{

        if (col.gameObject.tag == "complete")
        {
            AudioListener.volume = 0;
            comp.SetActive(true);

            // Level n sits at build index n + 1. count rises by one only when this level is above
            // it, and is saved either way; e.g. count 1 in scene 3 (level 2) becomes 2.
            int count = PlayerPrefs.GetInt("count");
            if (Application.loadedLevel - 1 > count)
            {
                count++;
            }
            Debug.Log("After Comp Player: " + count);
            PlayerPrefs.SetInt("count", count);

            // Invoke runs on scaled time, so the delay passes while the game still runs; compAds
            // then sets timeScale to 0.
            Invoke("compAds", 1);
        }
		if (col.gameObject.tag == "Finish") {
			AudioListener.volume = 0;
			fail.SetActive(true);
			Invoke ("failAds", 1);

		}
		
	}

	public void pause()
	{
		AudioListener.volume = 0;
		paused.SetActive(true);
		Invoke ("pauseAds", 1);

	}

	
	public void restart()
	{
		AudioListener.volume = 1;
		GetComponent<AudioSource> ().Play ();
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		Time.timeScale = 1;
		gamePlayads ();

	}

	public void menu()
	{
		GetComponent<AudioSource> ().Play ();
		AudioListener.volume = 1;
		Time.timeScale = 1;
		SceneManager.LoadScene(0);
		gamePlayads ();


        if (PlayerPrefs.GetString ("adsHide") != "yes") {
			AdsManager.Instance.ShowInterstitial ();
		}

	}


	public void next()
	{
		AudioListener.volume = 1;
		GetComponent<AudioSource> ().Play ();
		SceneManager.LoadScene(0);
		gamePlayads ();
	}

	public void resume()
	{
		AudioListener.volume = 1;
		GetComponent<AudioSource> ().Play ();
		paused.SetActive(false);
		// Cancels a pauseAds still pending from a pause less than a second ago, which would
		// otherwise freeze time again after resuming.
		CancelInvoke ("pauseAds");
		Time.timeScale = 1;
		gamePlayads ();
	}

	public void stop ()
	{
		fail.SetActive(true);
		AudioListener.volume = 0;
		Invoke ("failAds", 1);

	}
}
