/*
 * Drives scene 0 and the scenes reached from it, checking where the camera goes (x 20 for the
 * level list, y -20 after a level pick, x 40 as an entry point) and which levels and weapons the
 * saved l{n}Done keys open. It also covers credits, the reset button, the no-internet screen, the
 * ending's timeline and the turning rotator with its shells. Each test sets its saved keys through
 * Play.Start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheCameraComesFromTheRightOrStartsOnTheLevelList()
	{
		// kamJdu, set before loading, decides the camera's path: "menu" starts it at x 40 and
		// brings it to 0 within 2.5 s, while "nextLevel" ends at x 20.
		GameManager.kamJdu = "menu";
		Play.Start("0");
		Assert.Equal(40f, Play.Camera.x);
		Host.Run(2.5f);
		Assert.Equal(0f, Play.Camera.x);

		GameManager.kamJdu = "nextLevel";
		Play.Start("0");
		Host.Run(3f);
		Assert.Equal(20f, Play.Camera.x);
	}

	[Fact]
	public void PlaySlidesToTheLevelListWithItsSoundAndBackReturns()
	{
		GameManager.kamJdu = null;
		Play.Start("0");
		Play.Click("playButtonScript");
		Host.Run(0.4f);
		Assert.Equal(20f, Play.Camera.x);
		Assert.Equal("slepice", Play.Get<AudioSource>("playButtonScript").played.Single().name);

		Play.Click("backButtonScript");
		Host.Run(0.4f);
		Assert.Equal(0f, Play.Camera.x);
	}

	[Fact]
	public void OnlyClearedLevelsOpenTheNextAndALevelButtonGoesToTheWeapons()
	{
		Play.Start("0");
		Assert.NotNull(Play.Find("level1Button"));
		for (int n = 2; n <= 10; n++)
		{
			// Without saves, levels 2 to 10 show only their lock.
			Assert.Null(Play.Find("level" + n + "Button"));
			Assert.NotNull(Play.Find("lock" + n));
		}

		// A level opens when the one before it is saved: l3Done opens 4 and l9Done opens 10, while
		// 3 stays shut without l2Done.
		Play.Start("0", "l3Done", "l9Done");
		Assert.NotNull(Play.Find("level4Button"));
		Assert.Null(Play.Find("lock4"));
		Assert.NotNull(Play.Find("level10Button"));
		Assert.Null(Play.Find("level3Button"));

		Play.Click("level10Button");
		Host.Run(0.4f);
		Assert.Equal(10, GameManager.levelSelected);
		// The level button records the level and moves the camera down to y -20.
		Assert.Equal(-20f, Play.Camera.y);
	}

	/// <summary>
	/// Reads one weapon's state from its collider, and checks that the label colour (yellow when
	/// open, grey when shut) and the "UNLOCKED" hint agree with it.
	/// </summary>
	static bool Unlocked(int weapon)
	{
		var label = Play.Get<Text>("weapon" + weapon);
		var hint = Play.Get<Text>("unlock" + weapon);
		bool open = Play.Get<BoxCollider2D>("weapon" + weapon).enabled;
		Assert.Equal(open ? Color.yellow : Color.grey, label.color);
		Assert.Equal(open, hint.text == "UNLOCKED");
		return open;
	}

	[Fact]
	public void EachClearedLevelUnlocksItsWeaponsAndLockedOnesIgnoreClicks()
	{
		Play.Start("0");
		// Range(2, 7) covers weapons 2 to 8.
		Assert.All(Enumerable.Range(2, 7), w => Assert.False(Unlocked(w)));
		GameManager.weaponSelected = 0;
		// A click on a locked weapon changes nothing, and no Next button appears.
		Play.Click("weapon2");
		Assert.Equal(0, GameManager.weaponSelected);
		Assert.Null(Play.Find("NextButtonWeapons"));

		Play.Start("0", "l6Done");
		// l6Done opens weapons 4 and 7; levels 1, 3, 5, 8 and 9 open weapons 2, 3, 5, 6 and 8.
		Assert.Equal(new[] { 4, 7 }, Enumerable.Range(2, 7).Where(Unlocked));
		Play.Start("0", "l1Done", "l3Done", "l5Done", "l8Done", "l9Done");
		Assert.Equal(new[] { 2, 3, 5, 6, 8 }, Enumerable.Range(2, 7).Where(Unlocked));
	}

	[Fact]
	public void AWeaponClickLightsOnlyItsFrameAndRecordsItsNumber()
	{
		Play.Start("0", "l6Done");
		Play.Click("weapon1");
		Play.Click("weapon7");
		// weapon7 records 4 as weaponSelected, and after the earlier click on weapon1 only frame7
		// stays present.
		Assert.Equal(4, GameManager.weaponSelected);
		Assert.Equal(new[] { "frame7" }, Enumerable.Range(1, 8).Select(i => "frame" + i).Where(f => Play.Find(f) != null));
		Assert.NotNull(Play.Find("NextButtonWeapons"));
		Assert.Equal("weapon7", Play.Get<AudioSource>("weapon7").played.Single().name);

		Play.Click("backFromWeapons");
		Host.Run(0.3f);
		Assert.Equal(0f, Play.Camera.x);
		Assert.Equal(0f, Play.Camera.y);
	}

	[Fact]
	public void CreditsAndBackBringTheCameraFromTheRight()
	{
		// Cleared so that the camera's x 40 after creditsHome comes from that button.
		GameManager.kamJdu = null;
		Play.Start("0");
		Play.Click("credits");
		Host.Frame();
		Assert.Equal(12, Play.Scene);
		Play.Click("creditsHome");
		Host.Frame();
		Assert.Equal(0, Play.Scene);
		Assert.Equal(40f, Play.Camera.x);
	}

	[Fact]
	public void ResetClearsEverySavedKeyAndLocksTheLevelsAgain()
	{
		Play.Start("0", "l1Done", "l2Done");
		PlayerPrefs.SetFloat("bestTime", 5f);
		Play.Click("resetPlayerPrefs");
		// Reset drops every key, bestTime included, and hides its own button; level 2 is locked
		// again once scene 0 reloads.
		Assert.Empty(PlayerPrefs.All());
		Assert.Null(Play.Find("resetPlayerPrefs"));

		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		Host.Frame();
		Assert.Null(Play.Find("level2Button"));
		Assert.NotNull(Play.Find("lock2"));
	}

	[Fact]
	public void TryAgainOnTheNoInternetScreenGoesToTheMenu()
	{
		Play.Start("NoInternet");
		Play.Click("TryAgainInternet");
		Assert.Equal(0, Play.Scene);
	}

	[Fact]
	public void TheEndingShowsEachPartInTurnThenGoesToTheMenu()
	{
		Play.Start("11");
		// Timeline: slepice appears between 1.9 and 2.1 s and is gone by 7.1; bird appears between
		// 7.1 and 10.1; gameOver appears between 10.1 and 15.1; the menu loads between 18.9 and
		// 19.1 s.
		Host.Run(1.9f);
		Assert.Null(Play.Find("slepice"));
		Host.Run(0.2f);
		Assert.NotNull(Play.Find("slepice"));
		Host.Run(5f);
		Assert.Null(Play.Find("slepice"));
		Assert.Null(Play.Find("bird"));
		Host.Run(3f);
		Assert.NotNull(Play.Find("bird"));
		Assert.Null(Play.Find("gameOver"));
		Host.Run(5f);
		Assert.NotNull(Play.Find("gameOver"));
		Host.Run(3.8f);
		Assert.Equal(11, Play.Scene);
		Host.Run(0.2f);
		Assert.Equal(0, Play.Scene);
	}

	[Fact]
	public void ShellsComeAtEachIntervalAtRandomAnglesAndTheRotatorTurns()
	{
		Play.Start("0");
		var body = Play.Get<Rigidbody2D>("weaponRotator");
		float before = body.rotation;
		Host.Run(1f);
		// With precision 0, the rotator must turn about 550 degrees in the second.
		Assert.Equal(550f, body.rotation - before, 0);

		GameObject[] alive = GameObject.FindGameObjectsWithTag("shell");
		// Three or four shells are alive after 1 s, with more than one z rotation among them; all
		// are gone 1.2 s later, checked with Unity's null equality for destroyed objects.
		Assert.InRange(alive.Length, 3, 4);
		Assert.True(alive.Select(s => s.transform.rotation.z).Distinct().Count() > 1);
		Host.Run(1.2f);
		Assert.All(alive, s => Assert.True(s == null));
	}
}
