/*
 * Tests of the map, cutscene and demo scenes, driven by Start arguments and the "wait" and "tap"
 * commands. Shown counts the route points whose x scale is above 0, which is how a visible point
 * is told apart.
 */
using UnityEngine;
using Xunit;

public class MapMovieDemoTests : GameTest
{
	static int Shown (string route)
	{
		int n = 0;
		foreach (Transform point in Find (route).GetComponent<LineData> ().point)
			if (point.localScale.x > 0)
				n++;
		return n;
	}

	[Fact]
	public void RoutePointsPopInOneByOneRisingInPitchThenShowLan ()
	{
		// route0 starts full and route2 empty, while route1 gains one point every 0.2 s. After its
		// third point, three move sounds have played, the third at pitch 1.2, and lan is scaled to
		// 1.
		Start ("map", "championship", "0", "1");
		Assert.Equal (3, Shown ("route0"));
		Assert.Equal (0, Shown ("route2"));
		Assert.Equal (1, Shown ("route1"));
		Do ("wait 0.2");
		Assert.Equal (2, Shown ("route1"));
		Assert.Equal (0, Game.mapCtrl.lan.localScale.x);
		Do ("wait 0.2");
		Assert.Equal (3, Played ("move"));
		Assert.Equal (1.2f, AudioController.playing [2].pitch, 3);
		Assert.Equal (1, Game.mapCtrl.lan.localScale.x);
	}

	[Fact]
	public void RouteButtonSetsChampionlevelOnlyInChampionship ()
	{
		Start ("map", "championship");
		// route5 sets championlevel to 5 only in championship mode; in story mode it stays 0.
		Do ("tap route5");
		Assert.Equal (5, Game.championlevel);
		Start ("map", "story");
		Do ("tap route5");
		Assert.Equal (0, Game.championlevel);
	}

	[Fact]
	public void ChampionshipNoticeShowsOnceEverFromLevel8 ()
	{
		// The notice stays hidden at 7 and appears at 8 at y 0. After noticeok it hides, and a
		// later start in the same test, sharing the save folder, doesn't show it again.
		Start ("map", "story", "0", "7");
		Do ("wait 1");
		Assert.Equal (0, Find ("notice").transform.localScale.x);
		Start ("map", "story", "0", "8");
		Do ("wait 1");
		Assert.Equal (1, Find ("notice").transform.localScale.x);
		Assert.Equal (0, Find ("notice").transform.position.y);
		Do ("tap noticeok");
		Do ("wait 1");
		Assert.Equal (0, Find ("notice").transform.localScale.x);
		Start ("map", "story", "0", "8");
		Do ("wait 1");
		Assert.Equal (0, Find ("notice").transform.localScale.x);
	}

	[Fact]
	public void CutsceneShakesThenFliesApartAndLoadsTheMapKeepingDonDe ()
	{
		// The shake sound plays at once and stops when the mask goes, between 4.4 and 4.6 s. By
		// 7.6 s there are three fly sounds and one showmagic with level 3 loaded, and 1.4 s later
		// level 2 loads with the movie gone but the same music object kept.
		Start ("movie");
		GameObject music = Find ("music");
		Assert.Equal (1, Played ("shake"));
		Do ("wait 4.4");
		Assert.True (Find ("mask"));
		Do ("wait 0.2");
		Assert.False (Find ("mask"));
		Assert.Equal (0, Played ("shake"));
		Do ("wait 3");
		Assert.Equal (3, Played ("fly"));
		Assert.Equal (1, Played ("showmagic"));
		Assert.Equal (3, Application.loadedLevel);
		Do ("wait 1.4");
		Assert.Equal (2, Application.loadedLevel);
		Assert.False (Find ("movie"));
		Assert.True (Find ("music") == music);
	}

	[Fact]
	public void DemoButtonsSpinAndStopAndReloadRebuildsTheScene ()
	{
		Start ("demo");
		// Left turns the spinner's rotation y positive, right turns it negative, and stop freezes
		// it. Reload destroys the old spinner, which then compares false, and builds a new one at
		// 0.
		GameObject spinner = Find ("spinner");
		Do ("tap left");
		Do ("wait 1");
		Assert.True (spinner.transform.rotation.y > 0);
		Do ("tap right");
		Do ("wait 2");
		Assert.True (spinner.transform.rotation.y < 0);
		Do ("tap stop");
		float y = spinner.transform.rotation.y;
		Do ("wait 1");
		Assert.Equal (y, spinner.transform.rotation.y);
		Do ("tap reload");
		Assert.False (spinner);
		Assert.Equal (0, Find ("spinner").transform.rotation.y);
	}
}
