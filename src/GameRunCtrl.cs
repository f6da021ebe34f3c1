using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The road's controller.
/// </summary>
public class GameRunCtrl : MonoBehaviour {
	public const int howtoplay = 0;
	public const int ready = 1;
	public CarCtrl car;
	public CameraFollow carCamera;
	public GameRunUi gameRunUi;
	public List<GameObject> breakBoxlist = new List<GameObject> ();
	public int gameState = ready;

	void Awake () {
		Main.GetSingle ().gameRunctrl = this;
	}

	public void SetGameState (int state) {
		gameState = state;
	}

	void FixedUpdate () {
		// Loose pieces the camera has left 50 units behind fade out, as Box removes itself there.
		for (int i = breakBoxlist.Count - 1; i >= 0; i--) {
			if (!breakBoxlist [i]) {
				breakBoxlist.RemoveAt (i);
			} else if (carCamera.transform.position.x - breakBoxlist [i].transform.position.x > 50) {
				breakBoxlist [i].GetComponent<BreakBoxPice> ().Dispose ();
				breakBoxlist.RemoveAt (i);
			}
		}
	}
}
