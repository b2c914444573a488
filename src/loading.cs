/*
 * Waits one second after the scene starts, then loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {

	void Start () {
        StartCoroutine(loadingscreen());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator loadingscreen()
    {
        yield return new WaitForSeconds(1.0f);
        // The index follows the build settings scene order.
        Application.LoadLevel(1);
    }
}
