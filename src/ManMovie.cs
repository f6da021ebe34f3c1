/*
 * Plays a short cutscene. The screen shakes for 4.5 seconds while the hole rises to y 0. Then each
 * sprite fades and flies off, a magic light fades in, and the scene changes to the map.
 */
using UnityEngine;
using Holoville.HOTween;

public class ManMovie : MonoBehaviour {
		public GameObject hole;
		public Transform mask;

		public tk2dSprite[] list;
		public tk2dSprite magiclight;
		public Transform[] points;
	// Use this for initialization
	void Start () {
				iTween.Init (gameObject);
				// iTween calls ShakeOver by name when the shake ends.
				iTween.ShakePosition (gameObject, iTween.Hash ("x", 0.5f, "y", 0.5f, "islocal", true, "time", 4.5f,"onComplete","ShakeOver"));
				iTween.MoveTo (hole, iTween.Hash ("y", 0, "time", 4.5f, "easeType", iTween.EaseType.linear));
				Main.GetSingle().PlaySoundEffect("shake",1,1,0,0);
	}
		void ShakeOver()
		{
				Destroy (mask.gameObject);
				AudioController.Stop("shake");
				int i = 0;
				// Each sprite flies to points at the same index, so points needs at least as many
				// entries as list. The start of each sprite is delayed another 0.3 seconds.
				for (i = 0; i < list.Length; i++) {
						HOTween.To (list [i], 0.5f, new TweenParms ().Prop ("color", new Color (1, 1, 1, 0)).Delay (1f + i * 0.3f));
						HOTween.To (list [i].transform, 0.5f, new TweenParms ().Prop ("position", points [i].position).Delay (1f + i * 0.3f).Ease (EaseType.EaseOutExpo).OnStart(Playeffect).Prop ("rotation", Quaternion.Euler (0, 0, Random.Range (0, 1000))));
				}
				// After the loop, i equals list.Length, so with 3 sprites the light starts at 1 +
				// 0.9 + 1 = 2.9 seconds.
				HOTween.To (magiclight, 1, new TweenParms ().Prop ("color", new Color (1, 1, 1, 1)).Delay (1f + i * 0.3f+1).OnStart(Playeffect2).OnComplete(ChangeScene));
		}
		void ChangeScene()
		{
				// Waits another 0.5 seconds, calling ChangeScene2 by name through the time
				// manager, before loading the map.
				Main.GetSingle().timeManager.AddDelayFunction("ChangeScene2",gameObject,0.5f);
		}
		void ChangeScene2()
		{
				SceneChange.ChangeScene("map");
		}
		void Playeffect2()
		{
				Main.GetSingle().PlaySoundEffect("showmagic",1,1,0,0);
		}
		void Playeffect()
		{
				Main.GetSingle().PlaySoundEffect("fly",1,1,0,0);
		}
		// Update is called once per frame
		void Update () {
				// Spins the light at 10 degrees per second.
				magiclight.transform.Rotate (0, 0, 10 * Time.deltaTime);
		}
}
