using UnityEngine;

public class Zombie : MonoBehaviour {
	public JointCtrl[] parts;

	public void Shot () {
		for (int i = 0; i < parts.Length; i++)
			parts [i].BreakBody ();
	}

	public void Explode (float speed) {
		for (int i = 0; i < parts.Length; i++) {
			parts [i].BreakBody ();
			// Each part is thrown up and away from the body's centre.
			parts [i].rigidbody2D.velocity = (parts [i].transform.position - transform.position + Vector3.up).normalized * speed;
		}
	}
}
