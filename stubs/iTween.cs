// Stand-in for iTween, asset-store code that no registry serves: each tween is an iTween component on its
// target, run by the UnityEngine stand-in's loop, that removes itself when it ends.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType
	{
		loop
	}

	public enum EaseType
	{
		linear
	}

	static List<iTween> running = new List<iTween> ();
	Hashtable args;
	bool shake;
	float time;
	float elapsed;
	Vector3 from;

	// iTween preloads here; each tween adds its own component, so there is nothing to prepare.
	public static void Init (GameObject target)
	{
	}

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void ShakePosition (GameObject target, Hashtable args)
	{
		Launch (target, args, true);
	}

	// Moves the world position to the x and y given, linearly.
	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, args, false);
	}

	public static void StopByName (string name)
	{
		foreach (iTween t in running.ToArray ()) {
			if (t && name.Equals (t.args ["name"])) {
				running.Remove (t);
				Destroy (t);
			}
		}
	}

	static void Launch (GameObject target, Hashtable args, bool shake)
	{
		iTween t = target.AddComponent<iTween> ();
		t.args = args;
		t.shake = shake;
		t.time = Number (args, "time", 1);
		t.from = t.Flag ("islocal") ? target.transform.localPosition : target.transform.position;
		running.Add (t);
	}

	static float Number (Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	bool Flag (string key)
	{
		return args.ContainsKey (key) && (bool)args [key];
	}

	void Update ()
	{
		if (!running.Contains (this))
			return;
		elapsed += Flag ("ignoretimescale") ? Time.unscaledDeltaTime : Time.deltaTime;
		if (args.ContainsKey ("looptype") && elapsed >= time)
			elapsed -= time;
		float f = Math.Min (elapsed / time, 1);
		Vector3 p = from;
		if (shake && f < 1) {
			// The shake dies down over its time.
			p.x += UnityEngine.Random.Range (-1f, 1f) * Number (args, "x", 0) * (1 - f);
			p.y += UnityEngine.Random.Range (-1f, 1f) * Number (args, "y", 0) * (1 - f);
		} else if (!shake) {
			p.x += (Number (args, "x", from.x) - from.x) * f;
			p.y += (Number (args, "y", from.y) - from.y) * f;
		}
		if (Flag ("islocal"))
			transform.localPosition = p;
		else
			transform.position = p;
		if (f < 1)
			return;
		running.Remove (this);
		Destroy (this);
		if (args.ContainsKey ("onComplete"))
			gameObject.SendMessage ((string)args ["onComplete"]);
	}
}
