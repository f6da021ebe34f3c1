using UnityEngine;
using Holoville.HOTween;

public class Box : MonoBehaviour {
	public bool join = true;

	private void Awake()
	{
		if (join)
		{
			// The tag is set in Awake so other scripts' Start sees it; with join off the tag is
			// left as set in the editor.
			gameObject.tag = "Box";	
		}
	}

	//The body
	public GameObject breakBox;
	//More
	public float friction = 0.5f;
	public float bounciness = 0.5f ;
	public float mass = 0.1f;
	public float destorySpeed = 10.0f;
	//Is it active?
	public bool isActive = false;
	//Break object controller
	private BreakCtrl breakctrl;
	
	
	/*
	 * Use this method for initialization.
	*/
	void Start()
	{
		//Defining physical material
		PhysicsMaterial2D physics=new PhysicsMaterial2D();
		//Setting the rendering order
		renderer.sortingOrder = -10;
		//Setting the physical material
		physics.friction=friction;
		physics.bounciness=bounciness;
		if(GetComponent<BoxCollider2D>())
			GetComponent<BoxCollider2D>().sharedMaterial=physics;
		if(GetComponent<PolygonCollider2D>())
			GetComponent<PolygonCollider2D>().sharedMaterial=physics;
		//Set the collider
		if(!isActive)
		{
			collider2D.enabled=false;
			collider2D.enabled=true;
		}
	}

	void FixedUpdate() {
		//The object is inactive?
		if(!isActive){
			// Sleep is called every physics step while inactive so the crate stays put until the
			// car comes within range.
			rigidbody2D.Sleep();
			//Distance from the car to less than 60 are activated
			if(Main.GetSingle().gameRunctrl.car && transform.position.x-Main.GetSingle().gameRunctrl.car.transform.position.x<=60)
			{
				isActive=true;
			}
			return;
		}
		//If your too far from the car to destroy the object
		if(Main.GetSingle().gameRunctrl.carCamera.transform.position.x-transform.position.x>50)
		{
			Destroy (gameObject);
			return;
		}
	}



	/*
	* Use this method to process the collision event
    */
	void OnCollisionStay2D(Collision2D coll)
	{
		//Box is destroyed when  impact force is greater than the set value
		if(coll.relativeVelocity.magnitude>=destorySpeed && !breakctrl)
		{
			// Runs on every contact frame, but Destroy is deferred to the end of the frame, so
			// breakctrl keeps a second contact in the same step from spawning another broken copy.
			breakctrl=((GameObject)Instantiate(breakBox)).GetComponent<BreakCtrl>();
			breakctrl.gameObject.transform.localScale=transform.localScale;
			breakctrl.gameObject.transform.position=transform.position;
			breakctrl.gameObject.transform.rotation=transform.rotation;
			// For contacts on layers 13 and 8 the pieces are pushed relative to the car instead of
			// the touching object.
			if(coll.gameObject.layer==13 || coll.gameObject.layer==8)
				breakctrl.ActiveAllBody(mass/breakctrl.bodylist.Length,rigidbody2D.velocity,Main.GetSingle().gameRunctrl.car.transform.position-transform.position);
			else 
				breakctrl.ActiveAllBody(mass/breakctrl.bodylist.Length,rigidbody2D.velocity,coll.gameObject.transform.position-transform.position);
			//Update status bar
			Main.GetSingle().gameRunctrl.gameRunUi.AddText();
			//Destroy object
			Destroy (gameObject);
		}
	}

	/*
	 * Break the object apart
	*/
	public void Explode(Vector2 dir,float speed)
	{
		//broken box
		breakctrl=((GameObject)Instantiate(breakBox)).GetComponent<BreakCtrl>();
		//Location settings
		breakctrl.gameObject.transform.localScale=transform.localScale;
		breakctrl.gameObject.transform.position=transform.position;
		breakctrl.gameObject.transform.rotation=transform.rotation;
		// The last argument is ignored by ActiveAllBody, so Vector2.zero has no effect.
		breakctrl.ActiveAllBody(mass/breakctrl.bodylist.Length,dir.normalized*speed,Vector2.zero);
		//Destroy object
		Destroy (gameObject);
	}
}
