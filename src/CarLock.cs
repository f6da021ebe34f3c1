using UnityEngine;

/// <summary>
/// The lock a locked car wears, with its price.
/// </summary>
public class CarLock : MonoBehaviour {
	public SpriteText moneyText;

	public void Init (int money, CarData cardata) {
		moneyText.Text = "$" + Main.ReturnMoneytxt (money);
	}
}
