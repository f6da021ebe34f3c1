using UnityEngine;

public class Gtext : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Displays the raw accelerometer reading every frame.
		GetComponent<GUIText>().text = Input.acceleration.ToString();
	}
}
