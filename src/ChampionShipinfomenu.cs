/*
 * Pops up the championship info panel once. This happens only when the current level is at least 8
 * and no unlock flag is saved yet. The flag is then saved, and the OK button shrinks the panel
 * back to zero.
 */
using UnityEngine;
using Holoville.HOTween;

public class ChampionShipinfomenu : MonoBehaviour {
	public tk2dButton okButton;

	void Start () {
		okButton.ButtonPressedEvent += OnOK;
		if(Main.GetSingle().nowLevel >= 8 && !ES2.Exists("cp.txt?tag=unlock")){
			ES2.Save(true, "cp.txt?tag=unlock");
			// The panel is centred on x and starts at zero scale, so the tween grows it into view.
			transform.position = new Vector3(0,0,transform.position.z);
			transform.localScale = new Vector3(0,0,0);
			HOTween.To(transform, 0.5f, new TweenParms().Prop("localScale", new Vector3(1,1,1)).Ease(EaseType.EaseOutExpo));
		}
	}

	private void OnOK(tk2dButton evt){
		HOTween.To(transform, 0.5f, new TweenParms().Prop("localScale", new Vector3(0,0,0)).Ease(EaseType.EaseOutExpo));
	}
}
