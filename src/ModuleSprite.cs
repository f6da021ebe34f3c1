using UnityEngine;

/// <summary>
/// A slot of a ModuleBroad: fitted, owned but not fitted, or locked; its outline lights when it is
/// affordable.
/// </summary>
public class ModuleSprite : MonoBehaviour {
	public tk2dButton cancelButton;
	public SpriteText infoText;
	public SpriteText lockMoneyText;
	public SpriteText needMoneyText;
	public SpriteText titleText;
	public SpriteText levelText;
	public Transform uptran;
	public tk2dSprite image;
	public tk2dSprite bg;

	public void SetImage (tk2dSpriteCollectionData collection, string name, int id) {
		image.SetSprite (collection, name);
	}

	public void SetActive (bool active) {
		bg.SetSprite (active ? "active" : "noactive");
	}

	public void SetNoActive (bool locked) {
		bg.SetSprite (locked ? "lock" : "noactive");
		bg.color = new Color (1, 1, 1, 1);
	}

	public void SetLock () {
		SetNoActive (true);
	}

	public void SetLevel (int level) {
		levelText.Text = "Lv" + level;
	}

	public void SetOutLineLightColor () {
		bg.color = new Color (1, 1, 0, 1);
	}
}
