/*
 * Keeps the camera and HUD off for the first six seconds of game time, then turns them on once,
 * and hides the HUD while lerp_cam.isLerp is set.
 */
using UnityEngine;

public class activate : MonoBehaviour {
    public GameObject rccCam;
    public GameObject HUD;
    float t = 6;
    	// Use this for initialization
	void Start () {
        rccCam.SetActive(false);
        HUD.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        t -= Time.deltaTime;
        if (t <= 0)
        {
            rccCam.SetActive(true);
            HUD.SetActive(true);
            t = 1e+10f;
        }

        if (lerp_cam.isLerp)
        {
            HUD.SetActive(false);
        }
	}
}
