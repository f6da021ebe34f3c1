using UnityEngine;

/// <summary>
/// The garage: the cars and the upgrade panels of the selected one.
/// </summary>
public class CarSelectCtrl : MonoBehaviour {
	public CarSelectSprite[] cars;
	public UpLevelSpriteCtrl[] panels;
	public int nowIndex;

	void Awake () {
		Main.GetSingle ().carselect = this;
	}

	void Start () {
		for (int i = 0; i < cars.Length; i++)
			cars [i].Init ();
		FreshList ();
	}

	public void FreshList () {
		for (int i = 0; i < panels.Length; i++)
			panels [i].Fresh ();
	}
}
