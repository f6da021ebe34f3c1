/*
 * Mounts a machine gun on a car and fires it at zombies that enter its trigger. Zombies on layer 9
 * are queued on trigger enter and dropped on exit. Update shoots the oldest queued zombie every
 * shotTime seconds while the car's gunNumber is above 0, recoiling the barrel and flashing the
 * muzzle with HOTween. FireOver clears isfiring when the recoil tween ends, so a new shot never
 * starts mid-recoil.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class GunCtrl : MonoBehaviour
{
	public tk2dSprite fireSprite;
	public tk2dSprite gunSprite;
	CarCtrl car;
	public float moveValue = -0.5f;
	public float moveTime = 0.1f;
	public float shotTime = 0.5f;
	public List<Zombie> zombies = new List<Zombie> ();
	bool isfiring;
	public float nowTime;

	void Awake ()
	{
		fireSprite.color = new Color (1, 1, 1, 0);
	}
	// Use this for initialization
	void Start ()
	{

		fireSprite.color = new Color (1, 1, 1, 0);
		car = gameObject.transform.parent.gameObject.GetComponent<CarCtrl> ();	



		// Detaches from the car so the gun stops inheriting its transform; Update copies
		// car.gunPosition every frame instead.
		transform.parent = car.transform.parent;
		// These very short tweens run once at start and end in FireOver, which hides the flash and
		// clears isfiring.
		HOTween.To (gunSprite.transform, 0.01f, new TweenParms ().Prop ("localPosition", new PlugVector3X (moveValue), true)
				.Loops (2, LoopType.YoyoInverse)
				.OnComplete (FireOver));

		HOTween.To (fireSprite, 0.01f, new TweenParms ().Prop ("color", new Color (1, 1, 1, 1))
				.Loops (2, LoopType.YoyoInverse));
	}

	void Update ()
	{
		transform.position = car.gunPosition.position;
		transform.rotation = car.gunPosition.rotation;

		nowTime -= Time.deltaTime;
		if (nowTime > 0) {
			return;
		}
		if (car.gunNumber <= 0) {
			return;
		}

		if (isfiring == false) {	
			if (zombies.Count > 0) {
				// A queued zombie that was destroyed elsewhere tests false here, so it is dropped
				// without a shot.
				if(zombies[0])
				{
					// With Loops(2, YoyoInverse) the barrel moves moveValue along x and back over
					// 2 × moveTime, while the flash fades in and out over moveTime.
					HOTween.To (gunSprite.transform, moveTime, new TweenParms ().Prop ("localPosition", new PlugVector3X (moveValue), true)
							.Loops (2, LoopType.YoyoInverse)
							.OnComplete (FireOver));
					
					HOTween.To (fireSprite, moveTime / 2, new TweenParms ().Prop ("color", new Color (1, 1, 1, 1))
							.Loops (2, LoopType.YoyoInverse));
					isfiring = true;
					zombies [0].Shot ();
					car.gunNumber--;
					nowTime = shotTime;
					Main.GetSingle ().PlaySoundEffect ("shot", 1, 1, 0, 0);
					zombies.RemoveAt (0);
				}
				else
				{
					zombies.RemoveAt (0);
				}
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{	

		if (car) {
			if (car.gunNumber <= 0) {
				return;
			}
			if (other.gameObject.layer == 9) {
				if (other.gameObject.GetComponent<Zombie> ()) {
					if (zombies.Contains (other.gameObject.GetComponent<Zombie> ()) == false) {
						zombies.Add (other.gameObject.GetComponent<Zombie> ());
					}
				
				}
			}
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{

		if (car == false) {
			return;
		}
		if (car.gunNumber <= 0) {
			return;
		}
		if (other.gameObject.layer == 9) {
			if (other.gameObject.GetComponent<Zombie> ()) {
				if (zombies.Contains (other.gameObject.GetComponent<Zombie> ())) {
					zombies.Remove (other.gameObject.GetComponent<Zombie> ());
				
				}
			}
		}
	}

	void FireOver ()
	{
		fireSprite.color = new Color (1, 1, 1, 0);
		isfiring = false;
	}
}
