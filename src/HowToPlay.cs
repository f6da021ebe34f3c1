/*
 * Shows the how-to-play panel once, the first time the game runs, and dismisses it when OK is
 * pressed. An ES2 save key records that the panel has already been shown, so later sessions skip
 * it.
 */
using UnityEngine;
using Holoville.HOTween;
public class HowToPlay : MonoBehaviour {
	public tk2dButton okbutton;
	// Use this for initialization
	void Start () {
				okbutton.ButtonPressedEvent += OnOk;
	}
	
	// Update is called once per frame
	void Update () {
				// Runs every frame, but saving the flag right away makes this branch fire only
				// once.
				if(!ES2.Exists("story.txt?tag=leanplay"))
				{
						ES2.Save(true,"story.txt?tag=leanplay");
						Main.GetSingle().gameRunctrl.SetGameState(GameRunCtrl.howtoplay);
						Show();
				}
	}
	void OnOk(tk2dButton evt)
	{
				Main.GetSingle ().gameRunctrl.SetGameState (GameRunCtrl.ready);
				// Slides the panel back up to y 25. The tween ignores time scale, so it still
				// plays if the game's time is scaled down or stopped.
				HOTween.To (transform, 0.5f, new TweenParms ().Prop ("localPosition", new Vector3 (0, 25, 0)).Ease (EaseType.EaseOutBack).UpdateType (UpdateType.TimeScaleIndependentUpdate));
	}
	public void Show()
	{
		// Places the panel just above view, then eases it down to the origin after a 0.5 second
		// delay.
		transform.localPosition = new Vector3 (0, 25, 0);
				HOTween.To (transform, 0.5f, new TweenParms ().Prop ("localPosition", new Vector3 (0, 0, 0)).Ease (EaseType.EaseOutBack).Delay(0.5f));
	}
}
