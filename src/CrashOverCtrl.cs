/*
 * Moves this object to layer 10 once while it keeps touching anything on layer 11.
 */
using UnityEngine;

public class CrashOverCtrl : MonoBehaviour {


	void  OnCollisionStay2D  ( Collision2D coll  )  {
		//car
		if(coll.gameObject.layer == 11 && this.gameObject.layer != 10){
			rigidbody2D.isKinematic = true;
			this.gameObject.layer = 10;//car crash
			rigidbody2D.isKinematic = false;
		}
	}
}
