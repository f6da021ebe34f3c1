// The host's part of Unity: builds a scene, runs its frames, and passes in the presses, contacts, moves
// and tilt typed on standard input, a command a line; after each it prints what happened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	static List<AudioObject> heard = new List<AudioObject> ();

	public static void Main (string[] args)
	{
		Application.persistentDataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "roadgame");
		Start (args);
		Report ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim () == "")
				continue;
			try {
				if (!Command (line))
					Console.WriteLine ("no such command or object: " + line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
			Report ();
		}
	}

	// SCENE [story|endless|championship] [MONEY] [LEVEL]: what the game's menus would have set.
	public static void Start (string[] args)
	{
		Host.Reset ();
		Scenes.Register ();
		global::Main main = global::Main.GetSingle ();
		main.mode = args.Length > 1 ? Array.IndexOf (new string[] { "story", "endless", "championship" }, args [1]) : global::Main.STORY;
		main.money = args.Length > 2 ? int.Parse (args [2]) : 1000;
		main.nowLevel = args.Length > 3 ? int.Parse (args [3]) : 0;
		Host.Load (args.Length > 0 ? args [0] : "road");
		Host.Run (0);
	}

	public static bool Command (string line)
	{
		string[] w = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		GameObject a = w.Length > 1 ? GameObject.Find (w [1]) : null;
		GameObject b = w.Length > 2 ? GameObject.Find (w [2]) : null;
		switch (w [0]) {
		case "tap":
			if (!a || !a.GetComponent<tk2dButton> ())
				return false;
			a.GetComponent<tk2dButton> ().Press ();
			break;
		case "hit":
			if (!a || !b || w.Length < 5)
				return false;
			Collision2D contact = new Collision2D (b, new Vector2 (Number (w [3]), Number (w [4])));
			a.SendMessage ("OnCollisionEnter2D", contact);
			a.SendMessage ("OnCollisionStay2D", contact);
			break;
		case "enter":
		case "leave":
			if (!a || !b || !b.GetComponent<Collider2D> ())
				return false;
			a.SendMessage (w [0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", b.GetComponent<Collider2D> ());
			break;
		case "move":
			if (!a || w.Length < 4)
				return false;
			a.transform.position = new Vector3 (Number (w [2]), Number (w [3]), a.transform.position.z);
			break;
		case "tilt":
			Input.acceleration = new Vector3 (Number (w [1]), Number (w [2]), Number (w [3]));
			break;
		case "wait":
			Host.Run (Number (w [1]));
			return true;
		case "load":
			Application.LoadLevel (w [1]);
			break;
		default:
			return false;
		}
		Host.Run (0);
		return true;
	}

	static float Number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static void Report ()
	{
		foreach (AudioObject sound in AudioController.playing) {
			if (!heard.Contains (sound)) {
				heard.Add (sound);
				Console.WriteLine ("sound " + sound.audioID + " pitch " + F (sound.pitch));
			}
		}
		foreach (string e in Host.events)
			Console.WriteLine (e);
		Host.events.Clear ();
		Console.WriteLine (State ());
	}

	static string F (float f)
	{
		return f.ToString ("0.00", CultureInfo.InvariantCulture);
	}

	static string State ()
	{
		global::Main main = global::Main.GetSingle ();
		switch (Application.loadedLevel) {
		case 0:
			GameRunCtrl game = main.gameRunctrl;
			int crates = 0;
			for (int i = 0; i < 3; i++)
				if (GameObject.Find ("box" + i))
					crates++;
			return "road: car " + game.car.transform.position + " camera " + game.carCamera.transform.position + " crates " + crates
				+ " broken " + game.gameRunUi.boxNumber + " ammo " + game.car.gunNumber + " timescale " + F (Time.timeScale)
				+ " state " + game.gameState + " tilt " + GameObject.Find ("gtext").GetComponent<GUIText> ().text;
		case 1:
			CarSelectSprite car = main.carselect.cars [main.carselect.nowIndex];
			CarData data = car.cardata;
			string s = "garage: money " + main.money + " car " + data.carName + " gas " + data.nowgasLevel + " gearbox " + data.nowgearboxLevel
				+ " owned " + string.Join (",", data.gearboxLevelUnlock) + " gun " + data.nowgunLevel + (data.gunUnlock ? " bought" : "")
				+ (data.gunEquip ? " equipped" : "") + " gunview " + car.gun.localScale.x;
			foreach (UpLevelSpriteCtrl panel in main.carselect.panels)
				s += " | " + panel.gameObject.name + " " + panel.moneyText.Text + " " + panel.levelText.Text + (panel.bg.color.b < 1 ? " lit" : "")
					+ (GameObject.Find (panel.gameObject.name + "board").transform.localPosition.y == 0 ? " open" : "");
			GameObject carlock = GameObject.Find ("carlock(Clone)");
			return s + " | locked " + (carlock ? carlock.transform.parent.gameObject.name + " " + carlock.GetComponent<CarLock> ().moneyText.Text : "none")
				+ " | needcash " + (GameObject.Find ("needcash").transform.localScale.x > 0 ? "shown" : "hidden");
		case 2:
			string map = "map: championlevel " + main.championlevel + " routes";
			foreach (LineData line in main.mapCtrl.lines) {
				int shown = 0;
				foreach (Transform point in line.point)
					if (point.localScale.x > 0.99f)
						shown++;
				map += " " + shown;
			}
			return map + " lan " + F (main.mapCtrl.lan.localScale.x) + " notice " + F (GameObject.Find ("notice").transform.localScale.x);
		case 3:
			return "movie: light " + F (GameObject.Find ("magiclight").GetComponent<tk2dSprite> ().color.a) + " hole " + GameObject.Find ("hole").transform.position;
		default:
			Quaternion q = GameObject.Find ("spinner").transform.rotation;
			return "demo: spin " + F ((float)(2 * Math.Atan2 (q.y, q.w) * 180 / Math.PI));
		}
	}
}
