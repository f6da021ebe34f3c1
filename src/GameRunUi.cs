/*
 * Counts broken crates, showing the running total on a label after each one.
 */
using UnityEngine;

public class GameRunUi : MonoBehaviour {
	public SpriteText boxText;
	public int boxNumber;

	// One more crate broken.
	public void AddText () {
		boxNumber++;
		boxText.Text = boxNumber.ToString ();
	}
}
