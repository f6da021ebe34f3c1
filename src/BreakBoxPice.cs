/*
 * Disables a piece's collider, fades its tk2d sprite to transparent over half a second, then
 * destroys the piece when the tween completes.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/*
	 * Break the object
	*/
public class BreakBoxPice : MonoBehaviour {
	public void Dispose()
	{
		collider2D.enabled=false;
		HOTween.To(GetComponent<tk2dSprite>(),0.5f,new TweenParms().Prop("color",new Color(1.0f,1.0f,1.0f,0.0f)).Ease(EaseType.Linear).OnComplete(Over));
	}

	void Over()
	{
		Debug.Log ("hao");
		Destroy(gameObject);
	}
}
