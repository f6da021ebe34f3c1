/*
 * Exercises the "road" scene end to end through the GameTest helpers. The constructor loads the
 * scene with Start. Each test then drives it with Do's text commands ("hit", "move", "wait",
 * "enter", "leave", "tap", "tilt") or by calling components directly and advancing time with
 * Host.Run. Results are read back through Find, Played counts, Host.events and the shared
 * Game.gameRunctrl and Game.timeManager state.
 */
using UnityEngine;
using Xunit;

public class RoadTests : GameTest
{
	public RoadTests ()
	{
		Start ("road");
	}

	[Fact]
	public void CrateBreaksAtDestorySpeedIntoPiecesAndIsCounted ()
	{
		// 9.9 and 10 bracket the crate's break speed: the first hit leaves box0 standing, and the
		// second destroys it.
		Do ("hit box0 car 9.9 0");
		Assert.True (Find ("box0"));
		Do ("hit box0 car 10 0");
		Assert.False (Find ("box0"));
		Assert.Equal (1, Played ("boxbreak"));
		Assert.Equal ("1", Find ("boxtext").GetComponent<SpriteText> ().Text);
		Assert.Equal (4, Game.gameRunctrl.breakBoxlist.Count);
		GameObject piece = Game.gameRunctrl.breakBoxlist [0];
		Assert.True (piece);
		Assert.True (piece.transform.parent == null);
		Assert.False (piece.GetComponent<Collider2D> ().isTrigger);
		// The expected piece mass is 0.1 / 4 = 0.025, consistent with 0.1 spread over the four
		// pieces counted just above.
		Assert.Equal (0.1f / 4, piece.rigidbody2D.mass);
		Assert.InRange (piece.transform.position.x, 9, 11);
		// Two contacts above speed 12, one from the car and one from the barrel, reach box1 before
		// a single Host.Run, yet only one more break and one more count are expected.
		Find ("box1").SendMessage ("OnCollisionStay2D", new Collision2D (Find ("car"), new Vector2 (12, 0)));
		Find ("box1").SendMessage ("OnCollisionStay2D", new Collision2D (Find ("barrel"), new Vector2 (0, 12)));
		Host.Run (0);
		Assert.Equal (2, Played ("boxbreak"));
		Assert.Equal (2, Game.gameRunctrl.gameRunUi.boxNumber);
	}

	[Fact]
	public void CrateWakesWithin60AndGoes50BehindTheCamera ()
	{
		Box far = Find ("box2").GetComponent<Box> ();
		// Moving from 39 to 40 is the step that wakes box2. Later, 65 versus 65.5 is the step that
		// removes box0, the crate whose pieces land near x = 10.
		Do ("move car 39 0");
		Assert.False (far.isActive);
		Do ("move car 40 0");
		Do ("wait 0.1");
		Assert.True (far.isActive);
		Do ("move car 65 0");
		Do ("wait 0.1");
		Assert.True (Find ("box0"));
		Do ("move car 65.5 0");
		Do ("wait 0.1");
		Assert.False (Find ("box0"));
	}

	[Fact]
	public void ActiveAllBodyNoSpeedLoosensPiecesInPlace ()
	{
		BreakCtrl broken = ((GameObject)Object.Instantiate (Resources.Load ("brokenbox"))).GetComponent<BreakCtrl> ();
		// Unlike a crate hit, pieces loosened this way keep their parent, take the given mass, and
		// are not added to breakBoxlist.
		broken.ActiveAllBodyNoSpeed (0.5f);
		Host.Run (0);
		Assert.True (broken);
		Assert.Equal (0.5f, broken.bodylist [0].rigidbody2D.mass);
		Assert.False (broken.bodylist [0].GetComponent<Collider2D> ().isTrigger);
		Assert.True (broken.bodylist [0].transform.parent == broken.transform);
		Assert.Empty (Game.gameRunctrl.breakBoxlist);
	}

	[Fact]
	public void PiecesLeftBehindFadeOutThenGo ()
	{
		Do ("hit box0 car 10 0");
		GameObject piece = Game.gameRunctrl.breakBoxlist [0];
		// At x = 70 the pieces are left behind. After 0.1 s they are off the list with colliders
		// off and alpha partly faded; by 0.6 s they are destroyed.
		Do ("move car 70 0");
		Do ("wait 0.1");
		Assert.Empty (Game.gameRunctrl.breakBoxlist);
		Assert.False (piece.GetComponent<Collider2D> ().enabled);
		Assert.InRange (piece.GetComponent<tk2dSprite> ().color.a, 0.01f, 0.99f);
		Do ("wait 0.5");
		Assert.False (piece);
		Assert.Contains ("log hao", Host.events);
	}

	[Fact]
	public void BarrelAbove10BlastsItsTriggerTwoAStepThenGoes ()
	{
		foreach (string other in new string[] { "box0", "box1", "box2", "zombie1" })
			Do ("enter barrel " + other);
		Do ("leave barrel box2");
		Do ("hit barrel car 10 0");
		Assert.Equal (0, Played ("explo"));
		Do ("hit barrel car 10.1 0");
		Assert.Equal (1, Played ("explo"));
		Assert.True (Find ("exploeffect(Clone)").transform.parent == null);
		Assert.Equal (0, Find ("barrel").transform.localScale.x);
		Assert.False (Find ("box0"));
		Assert.False (Find ("box1"));
		// box0 and box1 are gone at once, but zombie1's joint only breaks after one more Host.Run
		// step. Its head then moves at speed 20 to three decimals.
		Assert.True (Find ("zombie1head").GetComponent<HingeJoint2D> ());
		Host.Run (0);
		Assert.False (Find ("zombie1head").GetComponent<HingeJoint2D> ());
		Assert.Equal (20, Find ("zombie1head").rigidbody2D.velocity.magnitude, 3);
		Assert.False (Find ("barrel"));
		Assert.True (Find ("box2"));
	}

	[Fact]
	public void StartExpoledPlaysParticlesAndShakesTheCamera ()
	{
		// Turning boost off and waiting lets the boost shake end, so the iTween on tkcamera
		// afterwards can only come from the explosion.
		Game.gameRunctrl.car.boostOpen = false;
		Do ("wait 0.1");
		Assert.False (Find ("tkcamera").GetComponent<iTween> ());
		Find ("barrel").GetComponent<DangerCan> ().StartExpoled ();
		Host.Run (0);
		ParticleSystem blast = Find ("blast").GetComponent<ParticleSystem> ();
		Assert.True (blast.isPlaying);
		Assert.True (blast.transform.parent == null);
		Assert.True (Find ("tkcamera").GetComponent<iTween> ());
		Assert.Equal (1, Played ("explo"));
	}

	[Fact]
	public void GunShootsQueuedZombiesOneEachShotTime ()
	{
		Do ("enter gun zombie0");
		Do ("enter gun zombie1");
		// Two zombies enter but only one shot fires at once; the gun count goes from its start
		// value to 9.
		Assert.Equal (1, Played ("shot"));
		Assert.Equal (9, Game.gameRunctrl.car.gunNumber);
		Assert.False (Find ("zombie0head").GetComponent<HingeJoint2D> ());
		// The second shot is still pending at 0.4 s and done by 0.6 s, so the shot interval falls
		// between the two.
		Do ("wait 0.4");
		Assert.Equal (9, Game.gameRunctrl.car.gunNumber);
		Do ("wait 0.2");
		Assert.Equal (8, Game.gameRunctrl.car.gunNumber);
		Assert.False (Find ("zombie1legs").GetComponent<HingeJoint2D> ());
	}

	[Fact]
	public void GunDropsZombiesThatLeaveAndQueuesNoneWithoutAmmo ()
	{
		GunCtrl gun = Find ("gun").GetComponent<GunCtrl> ();
		Game.gameRunctrl.car.gunNumber = 1;
		Do ("enter gun zombie0");
		Do ("enter gun zombie1");
		// With gunNumber at 1, neither entering zombie is expected to stay queued in gun.zombies.
		Assert.Empty (gun.zombies);
		Game.gameRunctrl.car.gunNumber = 5;
		Do ("enter gun zombie1");
		// zombie1 leaves before being shot, so after a full second gunNumber is still 5.
		Do ("leave gun zombie1");
		Do ("wait 1");
		Assert.Equal (5, Game.gameRunctrl.car.gunNumber);
	}

	[Fact]
	public void LauncherFiresARocketAtCarSpeedPlus30And5OncePerDelay ()
	{
		// The car velocity (20, 1) gives a rocket velocity of (20 + 30, 1 + 5) = (50, 6).
		Game.gameRunctrl.car.rigidbody2D.velocity = new Vector2 (20, 1);
		Do ("enter launcher zombie0");
		Assert.Equal (9, Game.gameRunctrl.car.gunNumber);
		Do ("wait 0.1");
		Vector2 speed = Find ("rocket(Clone)").rigidbody2D.velocity;
		Assert.Equal (50, speed.x);
		Assert.Equal (6, speed.y);
		// A second zombie within the launcher delay fires nothing. Once a second has passed,
		// another entry fires and the count drops to 8.
		Do ("enter launcher zombie1");
		Assert.Equal (9, Game.gameRunctrl.car.gunNumber);
		Do ("wait 1");
		Do ("enter launcher zombie1");
		Assert.Equal (8, Game.gameRunctrl.car.gunNumber);
	}

	[Fact]
	public void HingeBreaksAboveBreakSpeedWithDebrisOnlyAbove30Fps ()
	{
		// The hinge break speed lies between 20 and 20.5. A broken part is on layer 9 and moves to
		// layer 10 by 0.3 s later.
		Do ("hit zombie0head box0 20 0");
		Assert.True (Find ("zombie0head").GetComponent<HingeJoint2D> ());
		Do ("hit zombie0head box0 20.5 0");
		Assert.False (Find ("zombie0head").GetComponent<HingeJoint2D> ());
		Assert.False (Find ("zombie0head").GetComponent<JointCtrl> ().parti.isPlaying);
		Assert.Equal (9, Find ("zombie0head").layer);
		Do ("wait 0.3");
		Assert.Equal (10, Find ("zombie0head").layer);
		Do ("wait 1");
		Do ("hit zombie1head box0 25 0");
		// This second break runs 1.3 s into the test, and only here are the debris particles
		// expected to play.
		Assert.True (Find ("zombie1head").GetComponent<JointCtrl> ().parti.isPlaying);
		Do ("hit zombie1legs car 0 0");
		Do ("wait 0.05");
		Assert.Equal (10, Find ("zombie1legs").layer);
	}

	[Fact]
	public void PartKeepsTheCarsVelocityWhileSameSpeedLasts ()
	{
		Find ("zombie0head").GetComponent<JointCtrl> ().sameSpeedWitchCar = 0.1f;
		Game.gameRunctrl.car.rigidbody2D.velocity = new Vector2 (7, 1);
		// The 0.2 s run outlasts sameSpeedWitchCar = 0.1, so the head keeps x = 7 after the car
		// changes to 9.
		Host.Run (0.2f);
		Game.gameRunctrl.car.rigidbody2D.velocity = new Vector2 (9, 0);
		Host.Run (0.1f);
		Assert.Equal (7, Find ("zombie0head").rigidbody2D.velocity.x);
	}

	[Fact]
	public void FirstContactWithTheCarMovesTheBodyToLayer10 ()
	{
		Do ("hit zombie0 box0 0 0");
		Assert.Equal (9, Find ("zombie0").layer);
		// A box contact leaves the body on layer 9; only a car contact, even at speed 0, moves it
		// to 10.
		Do ("hit zombie0 car 0 0");
		Assert.Equal (10, Find ("zombie0").layer);
	}

	[Fact]
	public void LinkBreaksAfter6To15Seconds ()
	{
		// 5.9 s keeps the link, and 5.9 + 9.2 = 15.1 s breaks it, bracketing the 6–15 s range.
		Do ("wait 5.9");
		Assert.True (Find ("link"));
		Do ("wait 9.2");
		Assert.False (Find ("link"));
	}

	[Fact]
	public void OnlyADownwardLandingBeyond30PlaysHitroad ()
	{
		Do ("hit wheel box0 0 -30");
		// Speed alone is not enough: an upward 30 with sideways 40 is silent, and only a downward
		// speed past 30 plays hitroad.
		Do ("hit wheel box0 40 30");
		Assert.Equal (0, Played ("hitroad"));
		Do ("hit wheel box0 0 -30.5");
		Assert.Equal (1, Played ("hitroad"));
	}

	[Fact]
	public void CamerasFollowTheCarAndShakeWhileItBoosts ()
	{
		Assert.Equal (1.6666f, Find ("camera").GetComponent<Camera> ().aspect);
		Assert.True (Find ("tkcamera").GetComponent<iTween> ());
		Do ("move car 3 -2");
		Assert.Equal (Vector3.zero, Find ("camera").transform.position);
		// For the car at (20, 5) the camera sits at (15, 2), 5 left and 3 down. With the car at
		// (3, -2) it stays at the origin.
		Do ("move car 20 5");
		Assert.Equal (new Vector3 (15, 2, 0), Find ("camera").transform.position);
		Assert.Equal (new Vector3 (20, 5, -10), Find ("carcamera").transform.position);
		Do ("wait 2");
		Assert.False (Find ("tkcamera").GetComponent<iTween> ());
		Game.gameRunctrl.car = null;
		// This copy is made after gameRunctrl.car is cleared, yet it follows with the same offset:
		// car at (40, 5), camera at (35, 2).
		GameObject early = (GameObject)Object.Instantiate (Find ("camera"));
		Object.Instantiate (Find ("barrel"));
		Do ("move car 40 5");
		Assert.Equal (new Vector3 (35, 2, 0), early.transform.position);
	}

	[Fact]
	public void DelayedCallsRunInOrderSkippingDestroyedTargets ()
	{
		GameObject doomed = (GameObject)Object.Instantiate (Find ("ui"));
		Game.timeManager.AddDelayFunction ("AddText", Find ("ui"), 0.1f);
		// Three 0.1 s calls are queued and the middle target is destroyed. Across three runs
		// boxNumber goes 1, 1, 2, so one call is handled per run, and the destroyed one uses its
		// run without counting.
		Game.timeManager.AddDelayFunction ("AddText", doomed, 0.1f);
		Game.timeManager.AddDelayFunction ("AddText", Find ("ui"), 0.1f);
		Object.Destroy (doomed);
		Host.Run (0.12f);
		Assert.Equal (1, Game.gameRunctrl.gameRunUi.boxNumber);
		Host.Run (0.12f);
		Assert.Equal (1, Game.gameRunctrl.gameRunUi.boxNumber);
		Host.Run (0.1f);
		Assert.Equal (2, Game.gameRunctrl.gameRunUi.boxNumber);
	}

	[Fact]
	public void SlowMotionGoesDownHoldsThenReturnsTo1 ()
	{
		Game.timeManager.SlowMotion (0.2f, 1, 5);
		Host.Run (0.5f);
		Assert.Equal (0.2f, Time.timeScale);
		// 0.004 is the 0.02 used as the normal fixedDeltaTime scaled by the 0.2 time scale.
		Assert.Equal (0.004f, Time.fixedDeltaTime, 5);
		// A call made while slow motion is active only logs "Still slowMotion" and leaves the
		// scale at 0.2. After 2 s in total the scale is back to 1.
		Game.timeManager.SlowMotion (0.5f);
		Assert.Contains ("log Still slowMotion", Host.events);
		Host.Run (0.5f);
		Assert.Equal (0.2f, Time.timeScale);
		Host.Run (1);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0.02f, Time.fixedDeltaTime);
		Game.timeManager.TimeDeal ();
		Assert.Equal (0.1f, Time.timeScale);
	}

	[Fact]
	public void HowToPlayShowsOnTheFirstRunOnly ()
	{
		Assert.Equal (GameRunCtrl.howtoplay, Game.gameRunctrl.gameState);
		Do ("wait 1.1");
		Assert.Equal (0, Find ("howtoplay").transform.localPosition.y, 3);
		Do ("tap howok");
		Assert.Equal (GameRunCtrl.ready, Game.gameRunctrl.gameState);
		Do ("wait 0.6");
		Assert.Equal (25, Find ("howtoplay").transform.localPosition.y, 3);
		// After the panel is dismissed once, a fresh Start skips straight to ready and keeps the
		// panel at y = 25.
		Start ("road");
		Do ("wait 1.1");
		Assert.Equal (GameRunCtrl.ready, Game.gameRunctrl.gameState);
		Assert.Equal (25, Find ("howtoplay").transform.localPosition.y);
	}

	[Fact]
	public void TiltReadoutShowsTheAccelerometer ()
	{
		Do ("tilt 0.5 -1 0");
		// The expected text is Unity's Vector3 formatting, with one decimal per component.
		Assert.Equal ("(0.5, -1.0, 0.0)", Find ("gtext").GetComponent<GUIText> ().text);
	}
}
