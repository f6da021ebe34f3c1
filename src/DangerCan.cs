/*
 * An explosive can that collects whatever enters its trigger and pushes those objects away once
 * set off by a hard hit or by StartExpoled. It does nothing until the car is within 50 units ahead
 * on x, and it is destroyed once the camera is 29 units past it. While exploding, FixedUpdate
 * works through the collected list two entries per physics step, then destroys the can.
 */
using UnityEngine;
using System.Collections.Generic;

public class DangerCan : MonoBehaviour {

	void Awake(){
		gameObject.tag = "Box";
	}

	void Start () {
		if(gameObject.rigidbody2D){
			rigidbody2D.isKinematic = false;
			collider2D.enabled = true;
		}
		
	}

	List<GameObject> explodeList = new List<GameObject>();

	void OnCollisionEnter2D  (Collision2D coll )  {
		// Only impacts faster than 10 units per second set the can off.
		if(coll.relativeVelocity.magnitude > 10.0f){
			GameObject expl = (GameObject)Instantiate(Resources.Load("exploeffect"));
			expl.transform.parent = transform;
			expl.transform.localPosition = new Vector3(0,0,-2);

			// The effect is placed beside the can, then moved to the can's parent so the zero
			// scale set below does not shrink it.
			expl.transform.parent = transform.parent;
			Main.GetSingle().PlaySoundEffect("explo",1.0f,1.0f,0,0);
			explodeStart = true;
			// There is roughly a 2 percent chance of slow motion.
			if(Random.Range(0,100)< 2){
				Main.GetSingle().timeManager.SlowMotion(0.2f, 1, 5);
			}
			Destroy(rigidbody2D);
			Destroy(GetComponent<BoxCollider2D>());

			transform.localScale = new Vector3(0,0,0);
		}

		
	}

	public void StartExpoled(){
		// The particles move to the can's parent so that hiding the can with zero scale leaves
		// them visible.
		par.gameObject.SetActive(true);
		par.renderer.sortingLayerName = "Effect";
		par.renderer.sortingOrder = -10;
		par.transform.parent = transform.parent;
		par.transform.rotation = Quaternion.Euler(90,0,0);
		par.Play();
		Main.GetSingle().PlaySoundEffect("explo",1.0f,1.0f,0,0);
		Main.GetSingle().gameRunctrl.carCamera.ShakeCamera(0.5f,false);
		explodeStart = true;
		Destroy(rigidbody2D);
		Destroy(GetComponent<BoxCollider2D>());
		transform.localScale = new Vector3(0,0,0);
	}

	public ParticleSystem par;

	Vector2 explodeDir;

	bool explodeStart = false;
	int explodeId = 0;

	bool isActive = false;

	void FixedUpdate(){
		if(!isActive){
			if(!Main.GetSingle().gameRunctrl.car || (transform.position.x - Main.GetSingle().gameRunctrl.car.transform.position.x) > 50)
				return;
			isActive = true;
		}else{
			if(Main.GetSingle().gameRunctrl.carCamera.transform.position.x - transform.position.x > 29){
				Destroy(gameObject);
			}
		}

		if(explodeStart){

			if(explodeId < explodeList.Count){
				int id = explodeId;
				if(explodeList[id]){
					if(explodeList[id].layer == 12 && explodeList[id].GetComponent<Box>()){
						explodeDir = explodeList[id].transform.position - transform.position;

						// The push weakens with distance: a box 5 units away gets (18 - 5) * 2 =
						// 26, and past 18 units the value turns negative.
						explodeList[id].GetComponent<Box>().Explode(explodeDir, (18 - explodeDir.magnitude)*2);
					}

					if(explodeList[id].layer == 9 && explodeList[id].GetComponent<Zombie>()){
						explodeList[id].GetComponent<Zombie>().Explode(20);
					}
				}
				explodeId++;
			}else{
				// Once every collected entry has been handled, the can removes itself.
				Destroy(gameObject);
			}
			
			//for next id
			if(explodeId < explodeList.Count){
				int id = explodeId;
				if(explodeList[id]){
					if(explodeList[id].layer == 12 && explodeList[id].GetComponent<Box>()){
						explodeDir = explodeList[id].transform.position - transform.position;

						explodeList[id].GetComponent<Box>().Explode(explodeDir, (18 - explodeDir.magnitude)*2);
					}

					if(explodeList[id].layer == 9 && explodeList[id].GetComponent<Zombie>()){
						explodeList[id].GetComponent<Zombie>().Explode(20);
					}
				}
				explodeId++;
			}else{
				Destroy(gameObject);
			}
		}
	}


	void OnTriggerEnter2D  ( Collider2D other  )  {
		// Adding and removing stop once the explosion starts, so the list stays fixed while it is
		// worked through.
		if(!explodeStart)
			explodeList.Add(other.gameObject);
	}
	
	void OnTriggerExit2D  ( Collider2D other  )  {
		if(!explodeStart)
			explodeList.Remove(other.gameObject);
	}

	
	/// <summary>
	/// Pushes every collected box in one pass, leaving zombies and the per-step counter alone.
	/// </summary>
	void Explode(){
		for(int i = 0; i < explodeList.Count; i++){
			if(explodeList[i] && explodeList[i].layer == 12 && explodeList[i].GetComponent<Box>()){
				explodeDir = explodeList[i].transform.position - transform.position;
				explodeList[i].GetComponent<Box>().Explode(explodeDir, (18 - explodeDir.magnitude)*2);
			}
		}
	}
}
