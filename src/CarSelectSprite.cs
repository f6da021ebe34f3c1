/*
 * Shows a car in the selection screen. Init adds a lock overlay, loaded from Resources, when the
 * car is not unlocked. The Set methods change the wheel sprites and show or hide the saws, gun and
 * boost by setting their scale to one or zero.
 */
using UnityEngine;

public class CarSelectSprite : MonoBehaviour {
	public CarData cardata;
	public tk2dSprite[] wheels;
	public Transform[] saws;
	public Transform nos;
	public Transform gun;
	public void Init (){
		if(!cardata.isUnlock){
			GameObject carlock = (GameObject)Instantiate(Resources.Load("carlock"));
			carlock.transform.parent = gameObject.transform;
			carlock.transform.localPosition = new Vector3(0,0,0);
			carlock.GetComponent<CarLock>().Init(cardata.money, cardata);
		}
	}

	public void SetWheel(string wheel){
		for(int i = 0;i < wheels.Length;i++){
			wheels[i].SetSprite(wheel);
		}
	}

	/// <summary>
	/// -1 hides both saws, 0 shows only the first and 1 shows only the second; any other value
	/// leaves the saws unchanged.
	/// </summary>
	public void SetWeapon(int i){
		if(i == -1){
			saws[0].transform.localScale = new Vector3(0,0,0);
			saws[1].transform.localScale = new Vector3(0,0,0);
		}
		if(i == 0){
			saws[0].transform.localScale = new Vector3(1,1,1);
			saws[1].transform.localScale = new Vector3(0,0,0);
		}
		if(i == 1){
			saws[0].transform.localScale = new Vector3(0,0,0);
			saws[1].transform.localScale = new Vector3(1,1,1);
		}
	}

	public void SetGun(bool use){
		if(use)
			gun.transform.localScale = new Vector3(1,1,1);
		else
			gun.transform.localScale = new Vector3(0,0,0);
	}

	public void SetBoost(bool use){
		if(use)
			nos.transform.localScale = new Vector3(1,1,1);
		else
			nos.transform.localScale = new Vector3(0,0,0);
	}
}
