using UnityEngine;

public class RocketCtrl : MonoBehaviour {
	public void setSpeed (Vector2 speed) {
		rigidbody2D.velocity = speed;
	}
}
