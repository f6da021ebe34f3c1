/*
 * Mounts a rocket launcher on a car. When a layer 9 collider enters its trigger, it spends one
 * gunNumber and slides loadTran to the firing position over 0.1 seconds. On completion, Fire
 * spawns a rocket moving at the car's velocity plus (30, 5) and returns loadTran to its start. The
 * load flag blocks new shots until delaytime seconds pass.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class GunCtrl2 : MonoBehaviour
{
	public GameObject rocket;
	public Transform loadTran;
	CarCtrl car;
	Vector3 oldPosition;
	public float delaytime = 1;
	public bool load;
	float nowtime;

	// Use this for initialization
	void Start ()
	{
		car = gameObject.transform.parent.gameObject.GetComponent<CarCtrl> ();	
		
		
		
		transform.parent = car.transform.parent;
		// Saved so that Fire can put the loader back after each shot.
		oldPosition = loadTran.localPosition;
		
		HOTween.To (loadTran, 0.01f, new TweenParms ().Prop ("localPosition", new Vector3 (11.84809f, 5.187782f, 0))
				.Ease (EaseType.Linear)
				.Loops (2, LoopType.YoyoInverse));
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (load == true) {
			return;
		}
		if (car.gunNumber <= 0) {
			return;
		}
		if (other.gameObject.layer == 9) {
			HOTween.To (loadTran, 0.1f, new TweenParms ().Prop ("localPosition", new Vector3 (11.84809f, 5.187782f, 0))
					.Ease (EaseType.Linear)
					.OnComplete (Fire));
			
			
			
			car.gunNumber--;
			load = true;
			nowtime = delaytime;
		}
	}

	void Update ()
	{

		if (load == true) {
			nowtime -= Time.deltaTime;
			if (nowtime < 0) {
				load = false;
			}
		}
		
		transform.position = car.gunPosition.position;
		transform.rotation = car.gunPosition.rotation;
	}

	void Fire ()
	{	
		GameObject bullet = (GameObject)Instantiate (rocket, loadTran.position, loadTran.rotation);
		bullet.GetComponent<RocketCtrl> ().setSpeed (new Vector2 (car.rigidbody2D.velocity.x + 30, car.rigidbody2D.velocity.y + 5));
		loadTran.localPosition = oldPosition;
	}
}
