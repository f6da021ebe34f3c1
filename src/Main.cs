using UnityEngine;
using System.Globalization;

/// <summary>
/// The game's singleton, kept across scene loads; each scene's controller registers itself here.
/// </summary>
public class Main : MonoBehaviour {
	public const int STORY = 0;
	public const int ENDLESS = 1;
	public const int CHAMPIONSHIP = 2;
	public int mode = STORY;
	public int money;
	public int nowLevel;
	public int championlevel;
	public TimeManagerCtrl timeManager;
	public ShowFPS showfps;
	public GameRunCtrl gameRunctrl;
	public CarSelectCtrl carselect;
	public MapCtrl mapCtrl;
	static Main single;

	public static Main GetSingle () {
		if (!single) {
			GameObject inst = new GameObject ();
			inst.name = "Main";
			DontDestroyOnLoad (inst);
			single = inst.AddComponent<Main> ();
			single.showfps = inst.AddComponent<ShowFPS> ();
			single.timeManager = TimeManagerCtrl.Init ();
			DontDestroyOnLoad (single.timeManager.gameObject);
		}
		return single;
	}

	// 12500 reads 12,500.
	public static string ReturnMoneytxt (int money) {
		return money.ToString ("#,0", CultureInfo.InvariantCulture);
	}

	public void PlaySoundEffect (string id, float pitch, float volume, float delay, float startTime) {
		AudioController.Play (id, volume, delay, startTime).pitch = pitch;
	}
}
