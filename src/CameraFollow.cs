using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public float xMargin = 1f;               
	public float yMargin = 1f;
	public float zFix = 0f;
	public GameObject tkcamera;  
	public Transform player;          
	
	private CarCtrl car; 
	private bool boosting = false;

	void Start () {
		iTween.Init(tkcamera);
	}

	void FixedUpdate () {
		// The car may not exist yet at Start, so it is picked up on the first physics step where
		// it does.
		if(!car&&Main.GetSingle().gameRunctrl.car){
			car=Main.GetSingle().gameRunctrl.car;
		};
		TrackPlayer();
	}

	void BoostShake(){
		// The looping shake starts once when boost turns on and is stopped by name once it turns
		// off; the flag keeps it from restarting every step.
		if(car && car.boostOpen && car.boostTime>0){
			if(!boosting){
				iTween.ShakePosition(tkcamera,iTween.Hash("time",100,"name","Boosting","x",0.1f,"y",0.1f,"islocal",true,"looptype", iTween.LoopType.loop)); 
				boosting=true;
			}
		}else{
			if(boosting){
				iTween.StopByName("Boosting");
				boosting=false;
			}
		}
	}

	public void ShakeCamera(float _time = 0.3f,bool _ignoretimescale = false){
		iTween.ShakePosition(tkcamera,iTween.Hash("time",_time,"name","ShakeCarCamera","x",1,"y",1,"islocal",true,"ignoretimescale",_ignoretimescale)); 
	}

	/// <summary>
	/// The camera moves only when the player leaves a box of ±margin around it, and then just far
	/// enough to put the player back on its edge.
	/// </summary>
	void TrackPlayer () {   
		//The initial camera position
		float targetX = transform.position.x;             
		float targetY = transform.position.y;   
		//Need movement when the location of the target offset
		if(targetX-player.position.x>xMargin)
			//The camera with the goal of moving to the left
			targetX=player.position.x+xMargin;
		//Need movement when the location of the target offset
		if(targetX-player.position.x<-xMargin)
			//The camera with the goal of moving to the right
			targetX=player.position.x-xMargin;
		//Need movement when the location of the target offset
		if(targetY-player.position.y>yMargin)
			//The camera with the goal of moving down
			targetY=player.position.y+yMargin;
		//Need movement when the location of the target offset
		if(targetY-player.position.y<-yMargin)
			//The camera with the goal of moving up
			targetY=player.position.y-yMargin;
		//Camera movement
		transform.position = new Vector3(targetX, targetY, zFix);
		BoostShake();
	}

}
