/*
 * Keeps this GameObject alive across scene loads once Start runs.
 */
using UnityEngine;

public class DonDe : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad(gameObject);
	}
}
