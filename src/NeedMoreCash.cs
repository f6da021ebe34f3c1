using UnityEngine;

/// <summary>
/// The popup shown when money is short.
/// </summary>
public class NeedMoreCash : MonoBehaviour {
	static NeedMoreCash single;

	void Awake () {
		single = this;
	}

	public static void Show () {
		single.transform.localScale = new Vector3 (1, 1, 1);
	}
}
