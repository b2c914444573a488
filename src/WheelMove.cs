using UnityEngine;

public class WheelMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed 20 degrees per frame, so spin speed depends on frame rate.
		transform.Rotate (new Vector3 (20f,0,0));
	}
}
