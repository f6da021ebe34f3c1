using UnityEngine;

public class SceneChange : MonoBehaviour {
	public static void ChangeScene (string name) {
		Application.LoadLevel (name);
	}
}
