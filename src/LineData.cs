/*
 * Represents one route line on the map as a series of point transforms. It can pop the points in
 * one by one, hide them, or show them instantly. In championship mode, pressing its button stores
 * this line's level in Main.
 */
using UnityEngine;
using Holoville.HOTween;

public class LineData : MonoBehaviour {
		public tk2dButton button;
		public Transform[] point;
		public int level;
		int playtime=0;
	// Use this for initialization
	void Start () {
				if(Main.GetSingle().mode==Main.CHAMPIONSHIP)
				{
						button.ButtonPressedEvent+=OnLevel;
				}
	}
		public void Show()
		{
				for (int i = 0; i < point.Length; i++) {
						// Staggers each point by 0.2 seconds, and each tween's start plays a sound
						// through Playeffect.
						HOTween.To (point [i], 0.5f, new TweenParms ().Prop ("localScale", new Vector3 (1f, 1f, 1f)).Ease (EaseType.EaseOutElastic).Delay (0+i*0.2f).OnStart(Playeffect));
				}
			
		}
		void OnLevel(tk2dButton evt)
		{
				Main.GetSingle().championlevel=level;
		}
		void Playeffect()
		{
				// Raises the pitch with each point: 1.0, then 1.1, then 1.2.
				Main.GetSingle().PlaySoundEffect("move",1+0.1f*playtime,1,0,0);
				playtime++;
				// Once the last point's animation has started, the map is asked to show its next
				// element.
				if(playtime==point.Length)
				{
						Main.GetSingle().mapCtrl.ShowLan();
				}
		}
		public void Hide()
		{

				for (int i = 0; i < point.Length; i++) {
						point [i].localScale = new Vector3 (0, 0, 0);
				}
		}
		public void ShowWithoutAni()
		{
						for (int i = 0; i < point.Length; i++) {
								point [i].localScale = new Vector3 (1,1,1);
						}
		}
}
