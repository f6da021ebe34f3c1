using UnityEngine;

/// <summary>
/// The player's car: where its gun sits, the rounds both guns spend, and its boost.
/// </summary>
public class CarCtrl : MonoBehaviour {
	public Transform gunPosition;
	public int gunNumber;
	public bool boostOpen;
	public float boostTime;

	void FixedUpdate () {
		// An open boost burns until its time runs out.
		if (boostOpen && boostTime > 0)
			boostTime -= Time.deltaTime;
	}
}
