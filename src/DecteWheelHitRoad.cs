/*
 * Plays the road-hit sound when a collision's relative y velocity is below -30.
 */
using UnityEngine;

public class DecteWheelHitRoad : MonoBehaviour {

	void OnCollisionEnter2D  ( Collision2D coll  )  {
		if(coll.relativeVelocity.y < -30){
			Main.GetSingle().PlaySoundEffect("hitroad", 1.0f, 1.0f, 0, 0);
		}
	}
}
