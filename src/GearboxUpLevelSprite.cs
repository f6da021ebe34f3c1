/*
 * Drives the gearbox button of the car-select screen and its three-slot pop-up board, with one
 * slot per gearbox stage. Fresh loads the selected car's CarData and shows the installed stage's
 * image and the price of the next locked stage. FreashModule then redraws each stage's slot. Each
 * tap handler either buys and installs a stage, or just installs it if it is already owned, and
 * then calls selectpage.FreshList. The arrays gearboxLevelUnlock, gearboxLevelMoney and
 * gearboxLevelName use the same stage index as the board slots.
 */
using UnityEngine;

public class GearboxUpLevelSprite : UpLevelSpriteCtrl
{
	public ModuleBroad broad;
	CarData cardata;
	public CarSelectCtrl selectpage;

	void Start ()
	{
		GetComponent<tk2dButton> ().ButtonDownEvent += OnDown;
		broad.transform.localPosition = new Vector3 (0, -10000, 0);
		broad.list [0].GetComponent<tk2dButton> ().ButtonPressedEvent += OnTap0;
		broad.list [1].GetComponent<tk2dButton> ().ButtonPressedEvent += OnTap1;
		broad.list [2].GetComponent<tk2dButton> ().ButtonPressedEvent += OnTap2;
	}

	void OnTap0 (tk2dButton evt)
	{
		// In story and endless modes a stage is bought once at its price and kept. An owned stage
		// is reinstalled for free, and a failed purchase opens the cash prompt without changing
		// the installed stage.
		if (Main.GetSingle ().mode == Main.STORY || Main.GetSingle ().mode == Main.ENDLESS) {
			if (cardata.gearboxLevelUnlock [0] == false) {
				if (Main.GetSingle ().money >= cardata.gearboxLevelMoney [0]) {
					Main.GetSingle ().money -= cardata.gearboxLevelMoney [0];
					cardata.nowgearboxLevel = 0;
					cardata.gearboxLevelUnlock [0] = true;
					Main.GetSingle ().PlaySoundEffect ("money", 1, 1, 0, 0);
					Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
				} else {
					NeedMoreCash.Show ();
				}
			} else {
				cardata.nowgearboxLevel = 0;
				Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
			}
		}
		// In championship mode one stage is owned at a time: the installed stage's price is
		// credited back and the new stage's price is charged. For example, with stage 1 installed
		// at 200, stage 0 priced at 100 and money at 50, 200 + 50 > 100, so money ends at 150 and
		// only stage 0 stays unlocked.
		if (Main.GetSingle ().mode == Main.CHAMPIONSHIP) {
			if (cardata.gearboxLevelMoney [cardata.nowgearboxLevel] + Main.GetSingle ().money > cardata.gearboxLevelMoney [0]) {
				cardata.gearboxLevelUnlock [0] = true;
				cardata.gearboxLevelUnlock [1] = false;
				cardata.gearboxLevelUnlock [2] = false;
				Main.GetSingle ().money += cardata.gearboxLevelMoney [cardata.nowgearboxLevel];
				Main.GetSingle ().money -= cardata.gearboxLevelMoney [0];
				cardata.nowgearboxLevel = 0;
				cardata.gearboxLevelUnlock [0] = true;
				Main.GetSingle ().PlaySoundEffect ("money", 1, 1, 0, 0);
				Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
			}
		}
		selectpage.FreshList ();
	}

	void OnTap1 (tk2dButton evt)
	{
		if (Main.GetSingle ().mode == Main.STORY || Main.GetSingle ().mode == Main.ENDLESS) {
			if (cardata.gearboxLevelUnlock [1] == false) {
				if (Main.GetSingle ().money >= cardata.gearboxLevelMoney [1]) {
					Main.GetSingle ().money -= cardata.gearboxLevelMoney [1];
					cardata.nowgearboxLevel = 1;
					cardata.gearboxLevelUnlock [1] = true;
					Main.GetSingle ().PlaySoundEffect ("money", 1, 1, 0, 0);
					Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
				} else {
					NeedMoreCash.Show ();
				}
			} else {
				cardata.nowgearboxLevel = 1;
				Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
			}
		}
		if (Main.GetSingle ().mode == Main.CHAMPIONSHIP) {
			// Same trade-in as OnTap0. Stage 0 is left unlocked along with the newly installed
			// stage.
			if (cardata.gearboxLevelMoney [cardata.nowgearboxLevel] + Main.GetSingle ().money > cardata.gearboxLevelMoney [1]) {
				cardata.gearboxLevelUnlock [0] = true;
				cardata.gearboxLevelUnlock [1] = false;
				cardata.gearboxLevelUnlock [2] = false;
				Main.GetSingle ().money += cardata.gearboxLevelMoney [cardata.nowgearboxLevel];
				Main.GetSingle ().money -= cardata.gearboxLevelMoney [1];
				cardata.nowgearboxLevel = 1;
				cardata.gearboxLevelUnlock [1] = true;
				Main.GetSingle ().PlaySoundEffect ("money", 1, 1, 0, 0);
				Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
			}
		}
		selectpage.FreshList ();
	}

	void OnTap2 (tk2dButton evt)
	{
		if (Main.GetSingle ().mode == Main.STORY || Main.GetSingle ().mode == Main.ENDLESS) {
			if (cardata.gearboxLevelUnlock [2] == false) {
				// Stage 2 cannot be bought until stage 1 is owned. The handler returns before
				// FreshList, so nothing is redrawn.
				if (cardata.gearboxLevelUnlock [1] == false) {
					return;
				}
				if (Main.GetSingle ().money >= cardata.gearboxLevelMoney [2]) {
					Main.GetSingle ().money -= cardata.gearboxLevelMoney [2];
					cardata.nowgearboxLevel = 2;
					cardata.gearboxLevelUnlock [2] = true;
					Main.GetSingle ().PlaySoundEffect ("money", 1, 1, 0, 0);
					Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
				} else {
					NeedMoreCash.Show ();
				}
			} else {
				cardata.nowgearboxLevel = 2;
				Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
			}
		}
		if (Main.GetSingle ().mode == Main.CHAMPIONSHIP) {
			if (cardata.gearboxLevelMoney [cardata.nowgearboxLevel] + Main.GetSingle ().money > cardata.gearboxLevelMoney [2]) {
				cardata.gearboxLevelUnlock [0] = true;
				cardata.gearboxLevelUnlock [1] = false;
				cardata.gearboxLevelUnlock [2] = false;
				Main.GetSingle ().money += cardata.gearboxLevelMoney [cardata.nowgearboxLevel];
				Main.GetSingle ().money -= cardata.gearboxLevelMoney [2];
				cardata.nowgearboxLevel = 2;
				cardata.gearboxLevelUnlock [2] = true;
				Main.GetSingle ().PlaySoundEffect ("money", 1, 1, 0, 0);
				Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
			}
		}
		selectpage.FreshList ();
	}

	void FreashModule ()
	{

		broad.list [0].SetImage (image.Collection, "s1", 5);
		broad.list [1].SetImage (image.Collection, "s2", 5);
		broad.list [2].SetImage (image.Collection, "s3", 5);
		// Owned stages show their name and the hint to tap, with the upgrade marker hidden. Locked
		// stages show their price instead.
		for (int i = 0; i < cardata.gearboxLevelUnlock.Length; i++) {
			if (cardata.gearboxLevelUnlock [i] == true) {
				broad.list [i].SetNoActive (false);
				broad.list [i].infoText.Text = cardata.gearboxLevelName [i];
				broad.list [i].uptran.localScale = new Vector3 (0, 0, 0);
				broad.list [i].lockMoneyText.Text = string.Empty;
				broad.list [i].titleText.Text = "Tap to setup";
			} else {
				broad.list [i].SetLock ();
				broad.list [i].lockMoneyText.Text = "$" + Main.ReturnMoneytxt (cardata.gearboxLevelMoney [i]);
				broad.list [i].infoText.Text = cardata.gearboxLevelName [i];
				broad.list [i].uptran.localScale = new Vector3 (0, 0, 0);

				// A locked slot is highlighted only when the stage before it is owned and money
				// exceeds its price. The main button is lit only when the car is unlocked.
				if (cardata.gearboxLevelUnlock [i - 1] == true) {
					if (Main.GetSingle ().money > cardata.gearboxLevelMoney [i]) {
						broad.list [i].SetOutLineLightColor ();
						if (cardata.isUnlock) {
							SetBgLight ();
						}
					}
				}
			}
		}


		// Marks the installed stage's slot after the loop, overriding the title the loop gave it.
		broad.list [cardata.nowgearboxLevel].SetActive (true);


		broad.list [cardata.nowgearboxLevel].titleText.Text = "Setup";

	}

	void OnDown (tk2dButton evt)
	{
		broad.Show ();
	}

	public override void Fresh ()
	{
		cardata = Main.GetSingle ().carselect.cars [Main.GetSingle ().carselect.nowIndex].cardata;
		// Only stages 0 to 2 have images, so any other value keeps the current image.
		switch (cardata.nowgearboxLevel) {
		case 0:
			SetImage (image.Collection, "s1", 5);
			break;
		case 1:
			SetImage (image.Collection, "s2", 5);
			break;
		case 2:
			SetImage (image.Collection, "s3", 5);
			break;
		}
		// Shows the price of the lowest locked stage above 0, checking stage 1 before stage 2, or
		// Full once both are owned.
		if (cardata.gearboxLevelUnlock [1] == false) {
			SetMoneyText ("$" + Main.ReturnMoneytxt (cardata.gearboxLevelMoney [1]));
		} else if (cardata.gearboxLevelUnlock [2] == false) {
			SetMoneyText ("$" + Main.ReturnMoneytxt (cardata.gearboxLevelMoney [2]));
		} else {
			 SetMoneyText ("Full");
		}

		SetLevel (cardata.nowgearboxLevel);
		SetBgNomral ();
		FreashModule ();
	}
}
