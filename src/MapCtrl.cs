using UnityEngine;

/// <summary>
/// The championship map: routes already run show at once, the current one pops in, later ones stay
/// hidden.
/// </summary>
public class MapCtrl : MonoBehaviour {
	public LineData[] lines;
	public Transform lan;

	void Awake () {
		Main.GetSingle ().mapCtrl = this;
	}

	void Start () {
		for (int i = 0; i < lines.Length; i++) {
			if (lines [i].level < Main.GetSingle ().nowLevel)
				lines [i].ShowWithoutAni ();
			else if (lines [i].level == Main.GetSingle ().nowLevel)
				lines [i].Show ();
			else
				lines [i].Hide ();
		}
	}

	public void ShowLan () {
		lan.localScale = new Vector3 (1, 1, 1);
	}
}
