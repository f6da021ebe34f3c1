/*
 * Drives the fuel upgrade button of the car-select screen and its one-slot pop-up board. Fresh
 * reads the selected car's CarData from Main and draws the button's price and level. FreashModule
 * then redraws slot 0 of the board. Tapping the slot buys the next level and calls
 * selectpage.FreshList, and pressing the button shows the board. Fresh must run before any tap,
 * because cardata is set only there.
 */
using UnityEngine;

public class GasUpLevelSprite : UpLevelSpriteCtrl
{
	public ModuleBroad broad;
	CarData cardata;
	CarSelectSprite car;
	public CarSelectCtrl selectpage;

	void Start ()
	{
		GetComponent<tk2dButton> ().ButtonDownEvent += OnDown;
		// Parks the board far off-screen so it stays out of view until it is shown.
		broad.transform.localPosition = new Vector3 (0, -10000, 0);
		broad.list [0].GetComponent<tk2dButton> ().ButtonPressedEvent += OnTap0;
		broad.list [0].cancelButton.ButtonPressedEvent += OnCancel0;
	}

	void OnCancel0 (tk2dButton evt)
	{
		Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
		Fresh ();
	}

	void OnTap0 (tk2dButton evt)
	{
		// Levels run from 0 to gasLevelMoney.Length - 1, and the cost of moving up is the entry
		// for the next level. At the top level a tap buys nothing but still refreshes the list.
		if (cardata.nowgasLevel < cardata.gasLevelMoney.Length - 1) {
			if (Main.GetSingle ().money >= cardata.gasLevelMoney [cardata.nowgasLevel + 1]) {
				Main.GetSingle ().money -= cardata.gasLevelMoney [cardata.nowgasLevel + 1];
				cardata.nowgasLevel++;
				Main.GetSingle ().PlaySoundEffect ("money", 1, 1, 0, 0);
				Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
			} else {
				NeedMoreCash.Show ();
			}
		}
		selectpage.FreshList ();
	}

	void FreashModule ()
	{
		
		broad.list [0].SetImage (image.Collection, "fuel", 4);
		broad.list [0].SetNoActive (false);
		broad.list [0].infoText.Text = cardata.gasName;
		broad.list [0].uptran.localScale = new Vector3 (0, 0, 0);
		broad.list [0].lockMoneyText.Text = string.Empty;
		broad.list [0].titleText.Text = "Tap to setup";
		broad.list [0].cancelButton.gameObject.transform.localScale = new Vector3 (0, 0, 0);
		



		broad.list [0].SetActive (true);
		broad.list [0].titleText.Text = "Setup";
		broad.list [0].cancelButton.gameObject.transform.localScale = new Vector3 (0, 0, 0);
		broad.list [0].uptran.localScale = new Vector3 (1, 1, 1);
		broad.list [0].SetLevel (cardata.nowgasLevel);
		// For example, with four prices and nowgasLevel 1 the slot shows gasLevelMoney[2], while
		// at level 3 it shows Full.
		if (cardata.nowgasLevel < cardata.gasLevelMoney.Length - 1) {
			broad.list [0].needMoneyText.Text = "$" + Main.ReturnMoneytxt (cardata.gasLevelMoney [cardata.nowgasLevel + 1]);
		} else {
			broad.list [0].needMoneyText.Text = "Full";
		}
		// Highlights the slot when the next level is affordable, and lights the main button as
		// well only if the car itself is unlocked.
		if (cardata.nowgasLevel + 1 < cardata.gasLevelMoney.Length) {
			if (Main.GetSingle ().money >= cardata.gasLevelMoney [cardata.nowgasLevel + 1]) {
				broad.list [0].SetOutLineLightColor ();
				if (cardata.isUnlock) {
					SetBgLight ();
				}
			}
		}
	}

	void OnDown (tk2dButton evt)
	{
		broad.Show ();
	}

	public override void Fresh ()
	{
		cardata = Main.GetSingle ().carselect.cars [Main.GetSingle ().carselect.nowIndex].cardata;
		car = Main.GetSingle ().carselect.cars [Main.GetSingle ().carselect.nowIndex];
		SetImage (image.Collection, "fuel", 4);
		if (cardata.nowgasLevel < cardata.gasLevelMoney.Length - 1) {
			SetMoneyText ("$" + Main.ReturnMoneytxt (cardata.gasLevelMoney [cardata.nowgasLevel + 1]));
		} else {
			SetMoneyText ("Full");
		}
		SetLevel (cardata.nowgasLevel);
		// Resets the button background before FreashModule runs, since FreashModule may switch it
		// back to lit.
		SetBgNomral ();
		FreashModule ();
	}
}
