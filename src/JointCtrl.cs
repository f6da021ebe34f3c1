/*
 * Controls one hinged body part. It breaks the hinge on a hard or special collision, plays a
 * debris burst, and moves the part to layer 10 after a short delay.
 */
using UnityEngine;

public class JointCtrl : MonoBehaviour {
		public ParticleSystem parti;
		public tk2dSprite sprite;
		public bool breakOver=false;
		public float crashOverTime=0.2f;
		public float breakSpeed=20;
		public float sameSpeedWitchCar=-1;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
				// A negative crashOverTime means the layer switch has already happened, so all
				// further updates stop.
				if(crashOverTime<0)return;
				if(breakOver)
				{
						crashOverTime-=Time.deltaTime;
						// Touching layer 11 sets the timer to 0. The next step then subtracts time
						// and switches the layer at once.
						if(crashOverTime<=0)
						{
								gameObject.layer=10;
						}
				}
				// While this timer is positive, the part copies the player car's velocity so it
				// travels along with the car.
				if(sameSpeedWitchCar>0)
				{
					sameSpeedWitchCar-=Time.deltaTime;
							rigidbody2D.velocity = Main.GetSingle ().gameRunctrl.car.rigidbody2D.velocity;
				}
				
		}
		public void BreakBody()
		{
				if (GetComponent<HingeJoint2D> ()) {
						breakOver=true;
						Destroy (gameObject.GetComponent<HingeJoint2D> ());
						// Range(0, 100) returns 0 to 99, so values 71 to 99 give roughly a 29
						// percent chance of particles.
						if (Random.Range (0, 100) > 70&&parti) {
								if(sprite)
								{
										// Scales the particle size to the sprite mesh width
										// multiplied by the parent's x scale.
										parti.startSize = sprite.GetComponent<MeshFilter> ().mesh.bounds.size.x*transform.parent.localScale.x;
								}
										parti.renderer.sortingLayerName = "Effect";
								parti.startLifetime = 0.1f;
								// Skips the effect when the frame rate is 30 or lower.
								if(Main.GetSingle().showfps.f_Fps>30)
								parti.Play ();
						}
				}
		}
		void OnCollisionStay2D(Collision2D coll)
		{
				if(coll.gameObject.layer==11)
				{
						crashOverTime=0;
						breakOver=true;
				}
				// Unlike BreakBody, a hard hit always plays the particles when they are present,
				// with no random roll.
				if(coll.relativeVelocity.magnitude>breakSpeed)
				{
						if (GetComponent<HingeJoint2D> ()) {
							  		breakOver=true;
						if(parti){
								if(sprite)
             			parti.startSize = sprite.GetComponent<MeshFilter>().mesh.bounds.size.x*transform.parent.localScale.x;
								parti.renderer.sortingLayerName = "Effect";
								parti.startLifetime=0.1f;
										if(Main.GetSingle().showfps.f_Fps>30)
							parti.Play ();
						}
				}
				Destroy (gameObject.GetComponent<HingeJoint2D> ());
				}
		}
}
