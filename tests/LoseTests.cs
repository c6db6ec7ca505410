/*
 * Loses rounds on purpose and checks what follows: the slow-down, the frozen timer, the restarter,
 * the pause menu, the cleared panel's buttons and the advert on every sixth loss. A round is lost
 * by letting the chicken sit without taps until a projectile hits it, or by shooting it directly
 * on the enemy-shot layer. WinLevel does the reverse with one shot on the chicken-shot layer.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LoseTests
{
	/// <summary>Lets the chicken sit on the ground in the line of fire until it is hit.</summary>
	static void SitUntilHit()
	{
		// Without taps the chicken stays in the line of fire; 600 frames is the limit before the
		// test fails.
		for (int i = 0; i < 600 && !GameManager.gameLost; i++) Host.Frame();
		Assert.True(GameManager.gameLost);
	}

	static void HitChicken(string tag) { Play.Shoot("Chicken", tag, Scenes.EnemyShots); }

	[Fact]
	public void AHitEndsTheRoundAndTheRestarterReplaysTheLevel()
	{
		Player.Enter(3, 0);
		SitUntilHit();
		string time = Play.Get<Text>("TimerText").text;
		Assert.Null(Play.Find("Ebullet"));
		var enemy = Play.Get<Rigidbody2D>("enemy");
		Assert.True(enemy.isKinematic);
		Assert.Equal(0f, enemy.velocity.y);
		// Time runs at 0.1 from the hit until between 1.9 and 2.1 s later, and the restarter
		// reaches local x 2 by 3.3 s. Meanwhile the timer text stays as it was at the hit.
		Assert.Equal(0.1f, Time.timeScale);
		Host.Run(1.9f);
		Assert.Equal(0.1f, Time.timeScale);
		Host.Run(0.2f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(180f, Play.Find("Chicken").transform.rotation.eulerZ(), 1);
		Host.Run(1.2f);
		Assert.Equal(2f, Play.Find("restarter").transform.localPosition.x);
		Assert.Equal(time, Play.Get<Text>("TimerText").text);

		// The restarter reloads level 3 at once, with the loss cleared, the shooter back and
		// fixedDeltaTime at 0.02.
		Play.Click("restarter");
		Assert.Equal(3, Play.Scene);
		Assert.False(GameManager.gameLost);
		Assert.NotNull(Play.Find("Ebullet"));
		Assert.Equal(0.02f, Time.fixedDeltaTime);

		Player.Enter(3, 0);
		SitUntilHit();
		Host.Run(3.5f);
		Play.Click("goHome1");
		Host.Frame();
		Assert.Equal(0, Play.Scene);
		// goHome1 lands on scene 0 with the camera at x 40.
		Assert.Equal(40f, Play.Camera.x);
	}

	[Fact]
	public void ASecondHitDoesNotLoseTwiceAndBothShootersStopInLevelTen()
	{
		GameManager.deathCount = 0;
		Player.Enter(10, 0);
		SitUntilHit();
		Assert.Null(Play.Find("Ebullet1"));
		Assert.Null(Play.Find("Ebullet2"));
		// After 2.1 s time is back at 1; a second hit leaves it there and adds no death.
		Host.Run(2.1f);
		Assert.Equal(1f, Time.timeScale);
		HitChicken("plasmaBullet");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, GameManager.deathCount);

		Player.Enter(2, 0);
		// A knife hit on level 2 also loses the round and removes that level's shooter.
		HitChicken("knife");
		Assert.True(GameManager.gameLost);
		Assert.Null(Play.Find("Ebullet"));
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilResume()
	{
		Player.Enter(7, 0);
		Player.Fly(1f);
		Play.Click("menuButton");
		// The pause needs one frame; it sets both timeScale and fixedDeltaTime to 0 and mutes
		// every AudioSource.
		Host.Frame();
		Assert.NotNull(Play.Find("VyskakovaciMenu"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, Time.fixedDeltaTime);
		Assert.All(Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>(), s => Assert.True(s.mute));
		Vector3 where = Play.Find("Chicken").transform.position;
		string time = Play.Get<Text>("TimerText").text;
		// During a paused second neither the chicken's height nor the timer text changes.
		Host.Run(1f);
		Assert.Equal(where.y, Play.Find("Chicken").transform.position.y);
		Assert.Equal(time, Play.Get<Text>("TimerText").text);

		// Resume acts on the click itself, with no frame run.
		Play.Click("resume");
		Assert.Null(Play.Find("VyskakovaciMenu"));
		Assert.Equal(1f, Time.timeScale);
		Assert.All(Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>(), s => Assert.False(s.mute));
		Host.Run(0.2f);
		Assert.NotEqual(where.y, Play.Find("Chicken").transform.position.y);
		Assert.NotEqual(time, Play.Get<Text>("TimerText").text);
	}

	[Fact]
	public void ThePauseMenuRestartsOrLeavesAndStaysShutAfterALoss()
	{
		Player.Enter(7, 0);
		Play.Click("menuButton");
		Host.Frame();
		Play.Click("restart");
		Assert.Equal(7, Play.Scene);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Play.Find("VyskakovaciMenu"));

		Play.Click("menuButton");
		Host.Frame();
		// Leaving through the pause menu also puts timeScale back at 1.
		Play.Click("goMenu");
		Host.Frame();
		Assert.Equal(0, Play.Scene);
		Assert.Equal(1f, Time.timeScale);

		Player.Enter(7, 0);
		SitUntilHit();
		// After a loss the menu button opens nothing.
		Play.Click("menuButton");
		Host.Frame();
		Assert.Null(Play.Find("VyskakovaciMenu"));
	}

	static void WinLevel(int level)
	{
		Player.Enter(level, 0);
		// One bullet's 0.1 empties a bar at 0.05, so the shot wins the level.
		Play.Find("healthBar").transform.localScale = new Vector3(0.05f, 1, 1);
		Play.Shoot("enemy", "bullet", Scenes.ChickenShots);
		Host.Run(3f);
		Assert.True(GameManager.gameWin);
	}

	[Fact]
	public void TheClearedPanelsButtonsLeaveAtNormalTime()
	{
		WinLevel(5);
		// clearedMenuNext leaves the camera at x 20, and ClearedGoMenu leaves it at x 40.
		Play.Click("clearedMenuNext");
		Host.Frame();
		Assert.Equal(0, Play.Scene);
		Assert.Equal(20f, Play.Camera.x);

		WinLevel(5);
		Play.Click("ClearedGoMenu");
		Host.Frame();
		Assert.Equal(0, Play.Scene);
		Assert.Equal(40f, Play.Camera.x);

		WinLevel(5);
		Play.Click("restartMenu");
		Assert.Equal(5, Play.Scene);
		Assert.False(GameManager.gameWin);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime);
	}

	[Fact]
	public void EverySixthLossShowsOneAd()
	{
		// deathCount is zeroed first so the six losses count from 0.
		GameManager.deathCount = 0;
		Player.Enter(7, 0);
		for (int loss = 1; loss <= 6; loss++)
		{
			// Each round waits 1.1 s, loses, then waits 3.5 s before the advert count is read and
			// the restarter clicked.
			Host.Run(1.1f);
			SitUntilHit();
			Host.Run(3.5f);
			Assert.Equal(loss == 6 ? 1 : 0, Advertisement.shown);
			// deathCount runs from 1 to 5 and is back at 0 after the sixth loss, the one with the
			// advert.
			Assert.Equal(loss % 6, GameManager.deathCount);
			Play.Click("restarter");
		}
		// Play.Console comes from the single Play.Start in Player.Enter, so it spans all six
		// rounds and must hold exactly one "ad shown" line.
		Assert.Single(Play.Console.ToString().Split('\n'), l => l == "ad shown");
	}
}
