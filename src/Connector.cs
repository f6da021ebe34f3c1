using UnityEngine;

public class Connector : MonoBehaviour {
	public HingeJoint2D zombiehinge;
	public HingeJoint2D carhinge;
	float breakTime;
	// Use this for initialization
	void Start () {
		// Each link lasts a random 6 to 15 seconds before breaking.
		breakTime = Random.Range(6.0f,15.0f);
	}

	// Update is called once per frame
	void Update () {

		breakTime -= Time.deltaTime;
		if(breakTime < 0){
			// Destroying this object drops both hinges with it.
			Destroy(gameObject);
		}
	}
}
