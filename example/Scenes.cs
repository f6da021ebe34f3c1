// The scenes a Unity editor would hold: their objects, prefabs and inspector values, with blank art.
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		Host.AddScene ("road", Road);
		Host.AddScene ("garage", Garage);
		Host.AddScene ("map", Map);
		Host.AddScene ("movie", Movie);
		Host.AddScene ("demo", Demo);
	}

	static GameObject Make (string name, Component parent, float x, float y)
	{
		GameObject go = new GameObject (name);
		if (parent)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static T Add<T> (string name, Component parent, float x, float y) where T : Component, new()
	{
		return Make (name, parent, x, y).AddComponent<T> ();
	}

	static void Body (Component c, int layer)
	{
		c.gameObject.layer = layer;
		c.gameObject.AddComponent<Rigidbody2D> ();
		c.gameObject.AddComponent<BoxCollider2D> ();
	}

	static void Road ()
	{
		GameRunCtrl game = Add<GameRunCtrl> ("game", null, 0, 0);
		CarCtrl car = Add<CarCtrl> ("car", null, 0, 0);
		Body (car, 11);
		car.gunNumber = 10;
		car.boostOpen = true;
		car.boostTime = 2;
		car.gunPosition = Make ("gunposition", car, 0, 1).transform;
		GunCtrl gun = Add<GunCtrl> ("gun", car, 0, 1);
		gun.gunSprite = Add<tk2dSprite> ("gunsprite", gun, 0, 0);
		gun.fireSprite = Add<tk2dSprite> ("fire", gun, 1, 0);
		GunCtrl2 launcher = Add<GunCtrl2> ("launcher", car, 0, 1);
		launcher.loadTran = Make ("loader", launcher, 0, 0).transform;
		RocketCtrl rocket = Add<RocketCtrl> ("rocket", null, 0, 0);
		Body (rocket, 0);
		launcher.rocket = Host.Prefab ("rocket", rocket.gameObject);
		Body (Add<DecteWheelHitRoad> ("wheel", car, 1, -1), 8);
		game.car = car;

		game.carCamera = Add<CameraFollow> ("camera", null, 0, 0);
		game.carCamera.gameObject.AddComponent<Camera> ();
		game.carCamera.gameObject.AddComponent<CameraConfig> ();
		game.carCamera.player = car.transform;
		game.carCamera.tkcamera = Make ("tkcamera", game.carCamera, 0, 0);
		game.carCamera.xMargin = 5;
		game.carCamera.yMargin = 3;
		Add<CameraFollowCar> ("carcamera", null, 0, 0).target = car.transform;
		game.gameRunUi = Add<GameRunUi> ("ui", null, 0, 0);
		game.gameRunUi.boxText = Add<SpriteText> ("boxtext", game.gameRunUi, 0, 0);

		BreakCtrl broken = Add<BreakCtrl> ("brokenbox", null, 0, 0);
		broken.bodylist = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			GameObject piece = Make ("piece", broken, i % 2 - 0.5f, i / 2 - 0.5f);
			Body (piece.transform, 12);
			piece.GetComponent<Collider2D> ().isTrigger = true;
			piece.AddComponent<tk2dSprite> ();
			piece.AddComponent<BreakBoxPice> ();
			broken.bodylist [i] = piece;
		}
		Host.Prefab ("brokenbox", broken.gameObject);
		float[] crates = { 10, 40, 100 };
		for (int i = 0; i < crates.Length; i++) {
			Box box = Add<Box> ("box" + i, null, crates [i], 0);
			Body (box, 12);
			box.gameObject.AddComponent<Renderer> ();
			box.breakBox = broken.gameObject;
		}

		DangerCan barrel = Add<DangerCan> ("barrel", null, 35, 0);
		Body (barrel, 12);
		barrel.gameObject.AddComponent<PolygonCollider2D> ().isTrigger = true;
		barrel.par = Add<ParticleSystem> ("blast", barrel, 0, 0);
		barrel.par.gameObject.AddComponent<Renderer> ();
		barrel.par.gameObject.SetActive (false);
		Host.Prefab ("exploeffect", Add<ParticleSystem> ("exploeffect", null, 0, 0).gameObject);

		for (int z = 0; z < 2; z++) {
			Zombie zombie = Add<Zombie> ("zombie" + z, null, 15 + z * 5, 0);
			Body (zombie, 9);
			zombie.gameObject.AddComponent<CrashOverCtrl> ();
			zombie.parts = new JointCtrl[2];
			for (int i = 0; i < 2; i++) {
				JointCtrl part = Add<JointCtrl> ("zombie" + z + (i == 0 ? "head" : "legs"), zombie, 0, i);
				Body (part, 9);
				part.gameObject.AddComponent<HingeJoint2D> ();
				part.sprite = part.gameObject.AddComponent<tk2dSprite> ();
				part.gameObject.AddComponent<MeshFilter> ().mesh.bounds.size = new Vector3 (1, 1, 0);
				part.parti = Add<ParticleSystem> ("debris", part, 0, 0);
				part.parti.gameObject.AddComponent<Renderer> ();
				zombie.parts [i] = part;
			}
		}
		Connector link = Add<Connector> ("link", null, 15, 0);
		link.zombiehinge = link.gameObject.AddComponent<HingeJoint2D> ();
		link.carhinge = link.gameObject.AddComponent<HingeJoint2D> ();

		HowToPlay how = Add<HowToPlay> ("howtoplay", null, 0, 25);
		how.okbutton = Add<tk2dButton> ("howok", how, 0, -2);
		Add<Gtext> ("gtext", null, 0, 0).gameObject.AddComponent<GUIText> ();
	}

	static void Garage ()
	{
		CarSelectCtrl select = Add<CarSelectCtrl> ("garage", null, 0, 0);
		tk2dSpriteCollectionData art = new tk2dSpriteCollectionData ();
		select.cars = new CarSelectSprite[] { Car ("jeep", true, 0, art), Car ("tank", false, 3000, art) };
		CarLock carlock = Add<CarLock> ("carlock", null, 0, 0);
		carlock.moneyText = Add<SpriteText> ("price", carlock, 0, 0);
		Host.Prefab ("carlock", carlock.gameObject);

		GasUpLevelSprite gas = Panel<GasUpLevelSprite> ("gas", art);
		gas.broad = Board ("gas", 1);
		gas.selectpage = select;
		GearboxUpLevelSprite gearbox = Panel<GearboxUpLevelSprite> ("gearbox", art);
		gearbox.broad = Board ("gearbox", 3);
		gearbox.selectpage = select;
		GunUpLevelSprite gun = Panel<GunUpLevelSprite> ("gun", art);
		gun.broad = Board ("gun", 1);
		gun.selectpage = select;
		select.panels = new UpLevelSpriteCtrl[] { gas, gearbox, gun };
		Add<NeedMoreCash> ("needcash", null, 0, 0).transform.localScale = Vector3.zero;
	}

	static CarSelectSprite Car (string name, bool unlocked, int price, tk2dSpriteCollectionData art)
	{
		CarSelectSprite car = Add<CarSelectSprite> (name, null, 0, 0);
		CarData data = new CarData ();
		data.carName = name;
		data.money = price;
		data.isUnlock = unlocked;
		data.gasName = "Fuel tank";
		data.gasLevelMoney = new int[] { 0, 100, 200, 400 };
		data.gearboxLevelMoney = new int[] { 0, 300, 600 };
		data.gearboxLevelName = new string[] { "Stock", "Sport", "Race" };
		data.gunName = "Machine gun";
		data.gunLevelMoney = new int[] { 500, 200, 300 };
		data.gunUnlock = data.gunEquip = name == "tank";
		car.cardata = data;
		car.wheels = new tk2dSprite[] { Add<tk2dSprite> ("wheel", car, 1, -1) };
		car.wheels [0].Collection = art;
		car.saws = new Transform[] { Make ("saw", car, 2, 0).transform, Make ("saw", car, 2, 1).transform };
		car.nos = Make ("nos", car, -2, 0).transform;
		car.gun = Make ("carsgun", car, 0, 1).transform;
		return car;
	}

	static T Panel<T> (string name, tk2dSpriteCollectionData art) where T : UpLevelSpriteCtrl, new()
	{
		T panel = Add<T> (name, null, 0, 0);
		panel.gameObject.AddComponent<tk2dButton> ();
		panel.image = Add<tk2dSprite> ("image", panel, 0, 0);
		panel.image.Collection = art;
		panel.bg = Add<tk2dSprite> ("bg", panel, 0, 0);
		panel.moneyText = Add<SpriteText> ("money", panel, 0, -1);
		panel.levelText = Add<SpriteText> ("level", panel, 0, 1);
		return panel;
	}

	static ModuleBroad Board (string name, int slots)
	{
		ModuleBroad board = Add<ModuleBroad> (name + "board", null, 0, 0);
		board.list = new ModuleSprite[slots];
		for (int i = 0; i < slots; i++) {
			ModuleSprite slot = Add<ModuleSprite> (name + "slot" + i, board, i * 3, 0);
			slot.gameObject.AddComponent<tk2dButton> ();
			slot.cancelButton = Add<tk2dButton> (name + "cancel" + i, slot, 1, 1);
			slot.infoText = Add<SpriteText> ("info", slot, 0, 1);
			slot.lockMoneyText = Add<SpriteText> ("lockmoney", slot, 0, 0);
			slot.needMoneyText = Add<SpriteText> ("needmoney", slot, 0, -1);
			slot.titleText = Add<SpriteText> ("title", slot, 0, 2);
			slot.levelText = Add<SpriteText> ("level", slot, 1, 0);
			slot.uptran = Make ("up", slot, 0, -1).transform;
			slot.image = Add<tk2dSprite> ("image", slot, 0, 0);
			slot.bg = Add<tk2dSprite> ("bg", slot, 0, 0);
			board.list [i] = slot;
		}
		return board;
	}

	static void Map ()
	{
		MapCtrl map = Add<MapCtrl> ("map", null, 0, 0);
		map.lan = Make ("lan", map, 0, 0).transform;
		map.lan.localScale = Vector3.zero;
		map.lines = new LineData[10];
		for (int i = 0; i < map.lines.Length; i++) {
			LineData line = Add<LineData> ("route" + i, map, i, 0);
			line.level = i;
			line.button = line.gameObject.AddComponent<tk2dButton> ();
			line.point = new Transform[3];
			for (int j = 0; j < 3; j++) {
				line.point [j] = Make ("point", line, 0, j).transform;
				line.point [j].localScale = Vector3.zero;
			}
			map.lines [i] = line;
		}
		ChampionShipinfomenu info = Add<ChampionShipinfomenu> ("notice", null, 0, 20);
		info.okButton = Add<tk2dButton> ("noticeok", info, 0, -2);
		info.transform.localScale = Vector3.zero;
	}

	static void Movie ()
	{
		ManMovie movie = Add<ManMovie> ("movie", null, 0, 0);
		movie.hole = Make ("hole", null, 0, -5);
		movie.mask = Make ("mask", null, 0, 0).transform;
		movie.list = new tk2dSprite[3];
		movie.points = new Transform[3];
		for (int i = 0; i < 3; i++) {
			movie.list [i] = Add<tk2dSprite> ("piece" + i, movie, 0, 0);
			movie.points [i] = Make ("target" + i, null, i * 5 - 5, 8).transform;
		}
		movie.magiclight = Add<tk2dSprite> ("magiclight", null, 0, 0);
		movie.magiclight.color = new Color (1, 1, 1, 0);
		Add<DonDe> ("music", null, 0, 0);
	}

	static void Demo ()
	{
		GameObject spinner = Add<tk2dDemoButtonController> ("spinner", null, 0, 0).gameObject;
		Button ("left", spinner, "SpinLeft");
		Button ("right", spinner, "SpinRight");
		Button ("stop", spinner, "StopSpinning");
		Button ("reload", Add<tk2dDemoReloadController> ("reloader", null, 0, 0).gameObject, "Reload");
	}

	static void Button (string name, GameObject target, string message)
	{
		tk2dButton button = Add<tk2dButton> (name, null, 0, 0);
		button.targetObject = target;
		button.messageName = message;
	}
}
