using UnityEngine;

/// <summary>
/// Width over height of 1.6666 is about 5:3, whatever the screen.
/// </summary>
public class CameraConfig : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Fix the camera aspect ratio
		camera.aspect = 1.6666f;
	}
	
	void Update () {
	}
}
