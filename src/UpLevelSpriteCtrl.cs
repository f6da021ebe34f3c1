using UnityEngine;

/// <summary>
/// An upgrade panel of the garage: its image, price, level, and a background lit when an upgrade is
/// affordable.
/// </summary>
public abstract class UpLevelSpriteCtrl : MonoBehaviour {
	public tk2dSprite image;
	public tk2dSprite bg;
	public SpriteText moneyText;
	public SpriteText levelText;

	public abstract void Fresh ();

	public void SetImage (tk2dSpriteCollectionData collection, string name, int id) {
		image.SetSprite (collection, name);
	}

	public void SetMoneyText (string text) {
		moneyText.Text = text;
	}

	// -1 shows no level.
	public void SetLevel (int level) {
		levelText.Text = level < 0 ? string.Empty : "Lv" + level;
	}

	public void SetBgNomral () {
		bg.color = new Color (1, 1, 1, 1);
	}

	public void SetBgLight () {
		bg.color = new Color (1, 1, 0, 1);
	}
}
