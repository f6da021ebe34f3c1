using UnityEngine;

/// <summary>
/// The board of slots a panel opens.
/// </summary>
public class ModuleBroad : MonoBehaviour {
	public ModuleSprite[] list;

	public void Show () {
		transform.localPosition = new Vector3 (0, 0, 0);
	}
}
