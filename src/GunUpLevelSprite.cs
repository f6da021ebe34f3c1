/*
 * Shows the gun upgrade slot for the car currently picked on the car select screen and handles
 * buying, upgrading, equipping and removing its gun. Fresh must run first, because it loads
 * cardata and car from Main's carselect, and OnTap0 and OnCancel0 depend on both. Fresh then
 * updates this slot's price and level and calls FreashModule to redraw the first row of the pop-up
 * board. Start hooks the slot's press to OnDown, which opens the board. It also hooks the board
 * row's tap and cancel buttons to OnTap0 and OnCancel0, which change money and cardata.
 */
using UnityEngine;

public class GunUpLevelSprite : UpLevelSpriteCtrl
{
		public ModuleBroad broad;
		CarData cardata;
		CarSelectSprite car;
		public CarSelectCtrl selectpage;
		// Use this for initialization
		void Start ()
		{
				gameObject.GetComponent<tk2dButton> ().ButtonDownEvent += OnDown;

				// Parks the board far below the screen so it stays out of view until OnDown calls
				// broad.Show.
				broad.transform.localPosition = new Vector3 (0, -10000, 0);
				broad.list [0].GetComponent<tk2dButton> ().ButtonPressedEvent += OnTap0;
				broad.list [0].cancelButton.ButtonPressedEvent += OnCancel0;
				
		}

		/// <summary>
		/// In story and endless modes, cancel only unequips the gun. In championship, an unlocked
		/// gun refunds every level bought. For example, with prices {100, 200, 400} at nowgunLevel
		/// 1, it returns 100 + 200 = 300 and resets the level to 0.
		/// </summary>
		void OnCancel0 (tk2dButton evt)
		{
				if (Main.GetSingle ().mode == Main.STORY || Main.GetSingle ().mode == Main.ENDLESS) {

						cardata.gunEquip = false;
						Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
				}
				
				if (Main.GetSingle ().mode == Main.CHAMPIONSHIP) {
						if (cardata.gunUnlock) {
								for (int i = 0; i <= cardata.nowgunLevel; i++) {
										Main.GetSingle ().money += cardata.gunLevelMoney [i];
								}

								cardata.gunUnlock = false;
								cardata.gunEquip = false;
								// The tank ends up unlocked and equipped again after the reset, so
								// it never loses its gun, only its upgrades.
								if (cardata.carName == "tank") {
										cardata.gunUnlock = true;
										cardata.gunEquip = true;
								}
								cardata.nowgunLevel = 0;
								Main.GetSingle ().PlaySoundEffect ("money", 1, 1, 0, 0);

								Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
						}
				}
				
				Fresh ();
		}

		/// <summary>
		/// Handles three cases. A locked gun is bought for gunLevelMoney[0]. An equipped gun is
		/// upgraded by one level for the next price. An unlocked but unequipped gun is equipped for
		/// free.
		/// </summary>
		void OnTap0 (tk2dButton evt)
		{
				if (!cardata.gunUnlock) {
						if (Main.GetSingle ().money >= cardata.gunLevelMoney [0]) {
								Main.GetSingle ().money -= cardata.gunLevelMoney [0];
								cardata.gunEquip = true;
								cardata.gunUnlock = true;
								Main.GetSingle ().PlaySoundEffect ("money", 1, 1, 0, 0);

								Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
						} else {
								NeedMoreCash.Show ();
						}
		
				} else if (cardata.gunEquip) {
						// With prices {100, 200, 400}, level 1 may still buy level 2 for 400. At
						// level 2 the check 2 < 2 fails, so nothing happens.
						if (cardata.nowgunLevel < cardata.gunLevelMoney.Length - 1) {
								if (Main.GetSingle ().money >= cardata.gunLevelMoney [cardata.nowgunLevel + 1]) {
										Main.GetSingle ().money -= cardata.gunLevelMoney [cardata.nowgunLevel + 1];
										cardata.nowgunLevel++;
										Main.GetSingle ().PlaySoundEffect ("money", 1, 1, 0, 0);

										Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
								} else {
										NeedMoreCash.Show ();
								}
						} else {
						}
				} else {
						cardata.gunEquip = true;
						Main.GetSingle ().PlaySoundEffect ("instal", 1, 1, 0, 0);
				}
				
				selectpage.FreshList ();
		}

		/// <summary>
		/// Uses a scale of zero to hide the upgrade area and the cancel button. The equipped
		/// section below runs after the lock section, so it overrides the title, the buttons and
		/// the scale that were set there.
		/// </summary>
		void FreashModule ()
		{
		broad.list [0].SetImage (car.wheels [0].Collection, "gun", 4);
				if (cardata.gunUnlock) {
						broad.list [0].SetNoActive (false);
						broad.list [0].infoText.Text = cardata.gunName;
						
						broad.list [0].uptran.localScale = new Vector3 (0, 0, 0);
						broad.list [0].lockMoneyText.Text = string.Empty;
						broad.list [0].titleText.Text = "Tap to setup";
								broad.list[0].cancelButton.gameObject.transform.localScale = new Vector3(0,0,0);
				} else {
						broad.list [0].SetLock ();
						if (cardata.nowgunLevel < cardata.gunLevelMoney.Length - 1) {
								broad.list [0].lockMoneyText.Text = "$" + Main.ReturnMoneytxt (cardata.gunLevelMoney [cardata.nowgunLevel]);
						} else	
								broad.list [0].lockMoneyText.Text = string.Empty;
						broad.list [0].infoText.Text = cardata.gunName;
								broad.list[0].uptran.localScale = new Vector3(0,0,0);
								broad.list[0].cancelButton.gameObject.transform.localScale = new Vector3(0,0,0);
						// Highlights the row when the player can afford the gun, and also lights
						// the slot's background if the car itself is unlocked.
						if (Main.GetSingle ().money >= cardata.gunLevelMoney [0]) {
								broad.list [0].SetOutLineLightColor ();
								if (cardata.isUnlock) {
										SetBgLight ();
										print ("bg light");
								}
						}
				}
				
				if (cardata.gunEquip) {
						broad.list [0].SetActive (true);
						broad.list [0].titleText.Text = "Setup";
								broad.list[0].cancelButton.gameObject.transform.localScale = new Vector3(1,1,1);
								// The tank's cancel button is shown only in championship once it
								// has upgrades to refund.
								if(cardata.carName=="tank")
								{
										broad.list[0].cancelButton.gameObject.transform.localScale = new Vector3(0,0,0);
										if(Main.GetSingle().mode==Main.CHAMPIONSHIP&&cardata.nowgunLevel>0)
												broad.list[0].cancelButton.gameObject.transform.localScale = new Vector3(1,1,1);
								}
								broad.list [0].uptran.localScale = new Vector3 (1, 1, 1);
						broad.list [0].SetLevel (cardata.nowgunLevel);
						if (cardata.nowgunLevel < cardata.gunLevelMoney.Length - 1) {
								broad.list [0].needMoneyText.Text = "$" + Main.ReturnMoneytxt (cardata.gunLevelMoney [cardata.nowgunLevel + 1]);
						} else
								broad.list [0].needMoneyText.Text = "Full";

						// Highlights the row only when a next level exists and the player can
						// afford it.
						if (cardata.nowgunLevel + 1 < cardata.gunLevelMoney.Length) {
								if (Main.GetSingle ().money >= cardata.gunLevelMoney [cardata.nowgunLevel + 1]) {
										broad.list [0].SetOutLineLightColor ();
										if (cardata.isUnlock) {
												SetBgLight ();
												print ("bg light");
										}
								}
						}
				}
		}

		private void OnDown (tk2dButton evt)
		{
				broad.Show ();
		}

		public override void Fresh ()
		{
				// Caches the selected car and its data, which the tap, cancel and redraw code all
				// read.
				cardata = Main.GetSingle ().carselect.cars [Main.GetSingle ().carselect.nowIndex].cardata;
				car = Main.GetSingle ().carselect.cars [Main.GetSingle ().carselect.nowIndex];

				SetImage (car.wheels [0].Collection, "gun", 4);
				// A locked gun at level 0 shows the purchase price, and an owned gun shows the
				// next level's price. At the last level the slot shows "Full".
				if (cardata.nowgunLevel < cardata.gunLevelMoney.Length - 1) {
						if (cardata.nowgunLevel == 0 && !cardata.gunUnlock) {
								SetMoneyText ("$" + Main.ReturnMoneytxt (cardata.gunLevelMoney [0]));
						} else {
								SetMoneyText ("$" + Main.ReturnMoneytxt (cardata.gunLevelMoney [cardata.nowgunLevel + 1]));
						}
				} else {
						SetMoneyText ("Full");
				}
				if (cardata.gunEquip){
						SetLevel (cardata.nowgunLevel);
				} else {
						// A level of -1 marks the gun as not equipped.
						SetLevel (-1);
						SetImage (car.wheels [0].Collection, "gun", 4);
				}
				car.SetGun (cardata.gunEquip);
				SetBgNomral();
				
				FreashModule ();
		}
}
