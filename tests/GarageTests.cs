/*
 * Tests of the garage upgrade board. Each test starts the garage with a mode and a starting sum of
 * money, taps slots by name, and checks money, the selected car's levels, panel texts, sound
 * counts and which sprites show. Car reads the car at carselect.nowIndex, and Lit checks whether a
 * panel's background is tinted.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	static CarData Car {
		get { return Game.carselect.cars [Game.carselect.nowIndex].cardata; }
	}

	static string Text (string name)
	{
		return Find (name).GetComponent<SpriteText> ().Text;
	}

	static bool Lit (UpLevelSpriteCtrl panel)
	{
		// Lit is true when the background's blue channel is below 1, that is, tinted away from
		// white.
		return panel.bg.color.b < 1;
	}

	[Fact]
	public void FuelBoardBuysTheNextLevelWhenMoneyAllows ()
	{
		Start ("garage", "story", "150");
		// The gas board starts parked at y -10000, and tapping gas brings it to 0.
		Assert.Equal (-10000, Find ("gasboard").transform.localPosition.y);
		Do ("tap gas");
		Assert.Equal (0, Find ("gasboard").transform.localPosition.y);
		// Level 1 takes 150 down to 50, and the panel then shows the next price, $200, with Lv1.
		Do ("tap gasslot0");
		Assert.Equal (50, Game.money);
		Assert.Equal (1, Car.nowgasLevel);
		Assert.Equal (1, Played ("money"));
		Assert.Equal ("$200", Game.carselect.panels [0].moneyText.Text);
		Assert.Equal ("Lv1", Game.carselect.panels [0].levelText.Text);
		Assert.Equal (0, Find ("needcash").transform.localScale.x);
		// $200 is needed but only $50 is left, so money stays put and needcash goes from scale 0
		// to 1.
		Do ("tap gasslot0");
		Assert.Equal (50, Game.money);
		Assert.Equal (1, Find ("needcash").transform.localScale.x);
	}

	[Fact]
	public void FuelShowsFullAtTheTopAndCancelRefreshes ()
	{
		Start ("garage", "story", "1000");
		Assert.True (Lit (Game.carselect.panels [0]));
		// Four taps stop at level 3, where 700 has been spent and the price reads Full.
		for (int i = 0; i < 4; i++)
			Do ("tap gasslot0");
		Assert.Equal (3, Car.nowgasLevel);
		Assert.Equal (300, Game.money);
		Assert.Equal ("Full", Game.carselect.panels [0].moneyText.Text);
		Assert.False (Lit (Game.carselect.panels [0]));
		// The level is reset on the data alone, so only the cancel tap redraws the panel back to
		// the level-1 price of $100.
		Car.nowgasLevel = 0;
		Do ("tap gascancel0");
		Assert.Equal ("$100", Game.carselect.panels [0].moneyText.Text);
	}

	[Fact]
	public void GearboxIsBoughtOnceAndRefittedFreeTheThirdAfterTheSecond ()
	{
		Start ("garage", "story", "900");
		// Slot 1 starts locked, and slot 2 can't be bought ahead of it, so 900 stays.
		Assert.Equal ("lock", Find ("gearboxslot1").GetComponent<ModuleSprite> ().bg.spriteName);
		Do ("tap gearboxslot2");
		Assert.Equal (900, Game.money);
		// Slot 1 costs 300 (900 to 600). Going back to slot 0 and then to slot 1 again is free
		// because slot 1 is already unlocked.
		Do ("tap gearboxslot1");
		Assert.Equal (600, Game.money);
		Do ("tap gearboxslot0");
		Do ("tap gearboxslot1");
		Assert.Equal (600, Game.money);
		Assert.Equal (1, Car.nowgearboxLevel);
		Assert.False (Lit (Game.carselect.panels [1]));
		// Slot 2 takes the remaining 600, becomes active while slot 1 shows noactive, and the
		// panel reads Full.
		Do ("tap gearboxslot2");
		Assert.Equal (0, Game.money);
		Assert.Equal (2, Car.nowgearboxLevel);
		Assert.Equal ("active", Find ("gearboxslot2").GetComponent<ModuleSprite> ().bg.spriteName);
		Assert.Equal ("noactive", Find ("gearboxslot1").GetComponent<ModuleSprite> ().bg.spriteName);
		Assert.Equal ("Full", Game.carselect.panels [1].moneyText.Text);
	}

	[Fact]
	public void ChampionshipRefundsTheFittedGearboxAndChargesTheNewOnStrictlyMore ()
	{
		// With exactly 300 nothing is bought. With 301 the 300 is charged, leaving 1.
		Start ("garage", "championship", "300");
		Do ("tap gearboxslot1");
		Assert.Equal (0, Car.nowgearboxLevel);
		Game.money = 301;
		Do ("tap gearboxslot1");
		Assert.Equal (1, Game.money);
		// 400 plus the 300 refunded for slot 1, minus 600, leaves 100. Slot 1 is relocked, and
		// going back to slot 0 refunds the 600, giving 700.
		Game.money = 400;
		Do ("tap gearboxslot2");
		Assert.Equal (100, Game.money);
		Assert.Equal (new bool[] { true, false, true }, Car.gearboxLevelUnlock);
		Do ("tap gearboxslot0");
		Assert.Equal (700, Game.money);
		Assert.Equal (0, Car.nowgearboxLevel);
	}

	[Fact]
	public void GunIsBoughtUpgradedAndCancelUnequipsIt ()
	{
		Start ("garage", "story", "1000");
		// The gun view is shown by scale 1 and hidden by scale 0.
		Transform view = Game.carselect.cars [0].gun;
		// The first tap buys the gun for 500 and the second raises it to level 1 for 200. Cancel
		// unequips it and blanks the level text, and a later tap re-equips it for free.
		Do ("tap gunslot0");
		Assert.Equal (500, Game.money);
		Assert.True (Car.gunEquip);
		Assert.Equal (1, view.localScale.x);
		Do ("tap gunslot0");
		Assert.Equal (300, Game.money);
		Assert.Equal (1, Car.nowgunLevel);
		Do ("tap guncancel0");
		Assert.False (Car.gunEquip);
		Assert.Equal (0, view.localScale.x);
		Assert.Equal ("", Game.carselect.panels [2].levelText.Text);
		Do ("tap gunslot0");
		Assert.Equal (300, Game.money);
		Assert.True (Car.gunEquip);
	}

	[Fact]
	public void ChampionshipCancelRefundsEveryGunLevelAndTheTankKeepsItsGun ()
	{
		Start ("garage", "championship", "1000");
		// Four taps spend all 1000. In championship, cancel returns the whole 1000 and relocks the
		// gun.
		for (int i = 0; i < 4; i++)
			Do ("tap gunslot0");
		Assert.Equal (0, Game.money);
		Do ("tap guncancel0");
		Assert.Equal (1000, Game.money);
		Assert.False (Car.gunUnlock);
		Assert.Equal (0, Car.nowgunLevel);
		// FreshList redraws the panels for car 1, the tank. There, cancel still ends at 1500, yet
		// the gun stays unlocked and equipped.
		Game.carselect.nowIndex = 1;
		Game.carselect.FreshList ();
		Do ("tap gunslot0");
		Do ("tap guncancel0");
		Assert.Equal (1500, Game.money);
		Assert.True (Car.gunUnlock);
		Assert.True (Car.gunEquip);
		Assert.Equal (0, Car.nowgunLevel);
	}

	[Fact]
	public void OnlyLockedCarsWearALockWithTheirPriceAndPartsShowByScale ()
	{
		Start ("garage");
		// Host.events logs each creation. Exactly one carlock clone is made, under the tank, and
		// it shows $3,000.
		Assert.Single (Host.events.FindAll (delegate(string e) { return e == "created carlock(Clone)"; }));
		Assert.Equal ("tank", Find ("carlock(Clone)").transform.parent.gameObject.name);
		Assert.Equal ("$3,000", Text ("price"));
		CarSelectSprite car = Game.carselect.cars [0];
		// SetWeapon picks saws by scale: 1 hides saw 0 and shows saw 1, 2 keeps saw 1, and -1
		// hides it.
		car.SetWeapon (1);
		Assert.Equal (0, car.saws [0].localScale.x);
		Assert.Equal (1, car.saws [1].localScale.x);
		car.SetWeapon (2);
		Assert.Equal (1, car.saws [1].localScale.x);
		car.SetWeapon (-1);
		Assert.Equal (0, car.saws [1].localScale.x);
	}
}
