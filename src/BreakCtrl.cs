using UnityEngine;

/*
	 * Object break control
	*/
public class BreakCtrl : MonoBehaviour {
	//The body of the object
	public GameObject[] bodylist;
	//Number of destroyed
	public int destroyNumber = 0;

	void Start () {
	}
	
	/*
	 * Explosion
	*/
	public void ActiveAllBody(float mass,Vector2 speed,Vector2 dis)
	{
		// Each piece is re-parented to this object's parent before this object is destroyed, so
		// the pieces outlive it.
		for(int i = 0;i < bodylist.Length;i ++)
		{
			//Set the qualitly
			bodylist[i].rigidbody2D.mass = mass;
			//Open the force
			bodylist[i].collider2D.isTrigger = false;
			//Open the collider
			bodylist[i].collider2D.enabled = false;
			// Turning the collider off and on again makes the physics engine rebuild its contacts
			// after the trigger change.
			bodylist[i].collider2D.enabled = true;
			//Toggle the kinematic
			bodylist[i].rigidbody2D.isKinematic = true;
			//Rotation
			bodylist[i].rigidbody2D.angularVelocity = Random.Range(-1000,1000);
			// The angular velocity is set while kinematic, then released so the piece keeps
			// spinning under physics.
			bodylist[i].rigidbody2D.isKinematic = false;
			//The direction
			Vector2 inSpeed = rotate(speed,Random.Range(-0.5f,0.5f));
			// The direction is jittered by up to ±0.5 rad (about ±29°) and the speed by up to 10
			// extra along that direction; a zero speed stays zero because its normalized vector is
			// zero.
			bodylist[i].rigidbody2D.velocity = inSpeed + inSpeed.normalized * Random.Range(0,10);
			//Add all body collections
			Main.GetSingle().gameRunctrl.breakBoxlist.Add(bodylist[i]);
			//set parent
			bodylist[i].transform.parent = transform.parent;
		}
		//Play sound
		Main.GetSingle().PlaySoundEffect("boxbreak",1,1,0,0);
		//Destroy object
		Destroy(gameObject);
	}
	/**rotate2d************/
	public Vector2 rotate(Vector2 _vec,float radians)
	{
		// Standard 2D rotation, counterclockwise for positive radians.
		Vector2 v =_vec;
		float cos = Mathf.Cos(radians);
		float sin = Mathf.Sin(radians);
		float x = v.x * cos - v.y * sin;
		float y = v.x * sin + v.y * cos;
		v.x = x;
		v.y = y;
		//Returns the rotated vector
		return v;
	}

	/*
	 * Activate the pieces without speed
	*/
	public void ActiveAllBodyNoSpeed(float mass)
	{
		// Unlike ActiveAllBody, the pieces are not registered, re-parented or given velocity, and
		// this object is kept.
		for(int i = 0;i < bodylist.Length;i ++)
		{
			//Set the qualitly
			bodylist[i].rigidbody2D.mass = mass;
			//Open the force
			bodylist[i].collider2D.isTrigger = false;
			//Open the collider
			bodylist[i].collider2D.enabled = false;
			bodylist[i].collider2D.enabled = true;
			//Rotation
			bodylist[i].rigidbody2D.angularVelocity = Random.Range(-1000,1000);
		}
	}
}
