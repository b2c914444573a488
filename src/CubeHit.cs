using UnityEngine;

public class CubeHit : MonoBehaviour {

    public GameObject levelFailPanel;
    public GameObject pauseButton;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
    }

    void OnCollisionEnter(Collision col)
    {
        // Touching any object tagged "Terrain" fails the level and freezes time.
        if (col.gameObject.tag == "Terrain")
        {
            levelFailPanel.SetActive(true);
            pauseButton.SetActive(false);
            Time.timeScale = 0;
        }
    }

}
