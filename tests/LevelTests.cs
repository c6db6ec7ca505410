/*
 * Drives levels and the level flow through the Play and Player helpers, then checks what the
 * game's scripts leave behind: the intro texts, the chicken's jumps, each weapon's firing rhythm,
 * each enemy's projectiles, the health bar, wins, the timer and stars. The enemy's health is read
 * as the x scale of the healthBar object, so Bar, SetHealth, Hit and Kill let a test set a health
 * level and land one shot on the enemy. Most tests load a level with Player.Enter, which taps
 * through its dialogue, then advance time with Host.Run or Host.Frame and assert on named objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Looked up again on every read, so it follows whichever scene is loaded at the time.
	/// </summary>
	static Transform Bar { get { return Play.Find("healthBar").transform; } }

	static void SetHealth(float x) { Bar.localScale = new Vector3(x, 1, 1); }

	/// <summary>A shot with that tag flies into the enemy.</summary>
	static void Hit(string tag) { Play.Shoot("enemy", tag, Scenes.ChickenShots); }

	/// <summary>The last hit: the bar falls to 0.05.</summary>
	static void Kill()
	{
		// 0.05 is under the 0.1 at which a hit empties the bar and kills the enemy, as
		// TheBarCountsAsEmptyAtATenth checks.
		SetHealth(0.15f);
		Hit("bullet");
	}

	[Fact]
	public void NextLoadsTheChosenLevelAndPreloadGoesToLevelOne()
	{
		// Saved l1Done and l2Done make level3Button present; the clicks pick level 3 and weapon 1,
		// then move on.
		Play.Start("0", "l1Done", "l2Done");
		Play.Click("level3Button");
		Play.Click("weapon1");
		Play.Click("NextButtonWeapons");
		// Timeline: the camera is at x 40 after 0.2 s, the scene is still 0 at 2.4 s, and level 3
		// is loaded by 2.6 s.
		Host.Run(0.2f);
		Assert.Equal(40f, Play.Camera.x);
		Host.Run(2.2f);
		Assert.Equal(0, Play.Scene);
		Host.Run(0.2f);
		Assert.Equal(3, Play.Scene);

		// Cleared first, so the assertion proves that Preload set "menu" itself; Preload needs one
		// frame to switch to scene 1.
		GameManager.kamJdu = null;
		Play.Start("Preload");
		Host.Frame();
		Assert.Equal("menu", GameManager.kamJdu);
		Assert.Equal(1, Play.Scene);
	}

	/// <summary>
	/// Loads a level, then on each pass taps and records the name if text1, text2 or text3 is up,
	/// or runs 0.1 s if none is. It stops at gameStarted or after 200 passes, so the list is the
	/// order of the texts the level showed.
	/// </summary>
	static List<string> TextsUntilStart(int level)
	{
		Play.Start(level.ToString());
		var shown = new List<string>();
		for (int i = 0; i < 200 && !GameManager.gameStarted; i++)
		{
			GameObject text = new[] { "text1", "text2", "text3" }.Select(Play.Find).FirstOrDefault(t => t != null);
			if (text == null) { Host.Run(0.1f); continue; }
			shown.Add(text.name);
			Player.Tap();
		}
		return shown;
	}

	[Fact]
	public void TheIntroShowsEachTextInTurnAndReleasesTheLevelOnlyAfterTheLastTap()
	{
		// Weapon 1 gives the glock, not the pistol, and the first text comes with a single
		// "bubble" sound.
		GameManager.weaponSelected = 1;
		Play.Start("2");
		Host.Run(0.4f);
		Assert.NotNull(Play.Find("glock"));
		Assert.Null(Play.Find("pistol"));
		Assert.NotNull(Play.Find("text1"));
		Assert.Equal("bubble", Play.Get<AudioSource>("MANAGER").played.Single().name);
		// Five seconds without a tap leave the round unstarted and the chicken kinematic.
		Host.Run(5f);
		Assert.False(GameManager.gameStarted);
		Assert.True(Play.Get<Rigidbody2D>("Chicken").isKinematic);

		// text1 goes on the tap itself, and text2 is up 0.2 s later.
		Player.Tap();
		Assert.Null(Play.Find("text1"));
		Host.Run(0.2f);
		Assert.NotNull(Play.Find("text2"));
		Player.Tap();
		Host.Run(0.2f);
		Player.Tap();
		// The round starts between 0.8 and 1.1 s after the third tap; only then is the chicken
		// dynamic and GlockBullet present.
		Host.Run(0.8f);
		Assert.False(GameManager.gameStarted);
		Host.Run(0.3f);
		Assert.True(GameManager.gameStarted);
		Assert.False(Play.Get<Rigidbody2D>("Chicken").isKinematic);
		Assert.True(Play.Get<EnemyScript>("enemy").enemyAlive);
		Assert.NotNull(Play.Find("GlockBullet"));
		Host.Run(0.5f);
		Assert.NotEqual("Time: 0.00", Play.Get<Text>("TimerText").text);

		// Level 1 shows one text, level 10 shows three, and level 7 shows none.
		Assert.Equal(new[] { "text1" }, TextsUntilStart(1));
		Assert.Equal(new[] { "text1", "text2", "text3" }, TextsUntilStart(10));
		Assert.Empty(TextsUntilStart(7));
	}

	[Fact]
	public void ATapMakesOnlyTheReleasedLivingChickenJump()
	{
		// A tap before release neither lifts nor moves the chicken.
		Play.Start("6");
		var chicken = Play.Get<Rigidbody2D>("Chicken");
		Player.Tap();
		Assert.Equal(0f, chicken.velocity.y);
		Assert.Equal(0f, chicken.transform.position.y);

		// By 1.1 s the chicken is free, and a tap gives it an upward speed above 4.
		Host.Run(1.1f);
		Player.Tap();
		Assert.True(chicken.velocity.y > 4);

		// Without taps the chicken is hit within 600 frames, and taps after the loss no longer
		// lift it.
		for (int i = 0; i < 600 && !GameManager.gameLost; i++) Host.Frame();
		Assert.True(GameManager.gameLost);
		Host.Run(3f);
		Player.Tap();
		Assert.True(chicken.velocity.y <= 0);
	}

	/// <summary>When each of the chosen weapon's shots left, over some seconds of flying.</summary>
	static List<float> ShotTimes(int weapon, float seconds)
	{
		Player.Enter(6, weapon);
		Play.Get<EnemyScript>("enemy").reduceHealth = 0;
		var seen = new HashSet<GameObject>();
		var times = new List<float>();
		Transform chicken = Play.Find("Chicken").transform;
		// The loop bound is seconds times 60. When the chicken is below 0 a tap replaces the
		// frame, and the counter takes an extra step if the chicken is still below 0 afterwards,
		// much as Player.Fly counts a tap as two frames.
		for (int frame = 0; frame < seconds * 60; frame++)
		{
			if (chicken.position.y < 0) Player.Tap(); else Host.Frame();
			if (chicken.position.y < 0) frame++;
			// HashSet.Add is true only the first time, so each shot whose name contains "Shot" is
			// timed once, at the pass where it first appears.
			foreach (GameObject shot in GameObject.FindGameObjectsWithTag("bullet"))
				if (shot.name.Contains("Shot") && seen.Add(shot)) times.Add(frame * Host.FrameTime);
			// No recorded shot that still exists may be past x 9.
			Assert.DoesNotContain(seen, s => s != null && s.transform.position.x > 9);
		}
		return times;
	}

	/// <summary>
	/// gap is the expected spacing of shots and pause the least length of a break between bursts;
	/// 99 means the weapon never pauses.
	/// </summary>
	[Theory]
	[InlineData(0, 0.5f, 99f)]
	[InlineData(1, 0.4f, 99f)]
	[InlineData(2, 0.2f, 0.9f)]
	[InlineData(3, 0.7f, 99f)]
	[InlineData(4, 0.2f, 0.3f)]
	[InlineData(5, 0.8f, 99f)]
	[InlineData(6, 0.15f, 0.45f)]
	[InlineData(7, 0.15f, 99f)]
	public void EachWeaponFiresItsOwnPatternAndItsShotsStopAtWhatTheyHit(int weapon, float gap, float pause)
	{
		List<float> times = ShotTimes(weapon, 4f);
		// Zip with Skip(1) pairs each time with the next: times 0.5, 1.0 and 1.6 give gaps 0.5 and
		// 0.6.
		float[] gaps = times.Zip(times.Skip(1), (a, b) => b - a).ToArray();
		Assert.True(gaps.Length >= 3);
		// For weapon 4 (gap 0.2, pause 0.3), 0.23 passes as near 0.2, 0.35 passes as a pause, and
		// 0.27 fails.
		Assert.All(gaps, g => Assert.True(System.Math.Abs(g - gap) < 0.05f || g >= pause, "gap " + g));
		// A pause must appear exactly when one is expected: with 99 no gap may reach it, and for
		// weapon 6 some gap must reach 0.45.
		Assert.Equal(pause < 99f, gaps.Any(g => g >= pause));
		Assert.NotEmpty(Play.Get<AudioSource>("enemy").played);
		// Weapon 7's first shot leaves no earlier than 0.5 s, and weapon 1 also leaves a
		// shell(Clone) tagged bullet.
		if (weapon == 7) Assert.True(times[0] >= 0.5f);
		if (weapon == 1) Assert.Contains(GameObject.FindGameObjectsWithTag("bullet"), s => s.name == "shell(Clone)");
	}

	[Fact]
	public void TheMuzzleFlashesAtEachShot()
	{
		Player.Enter(6, 0);
		var muzzle = Play.Get<SpriteRenderer>("pistolBullet");
		var seen = new List<bool>();
		// Over 60 frames the muzzle sprite must be seen both on and off.
		for (int i = 0; i < 60; i++) { Host.Frame(); seen.Add(muzzle.enabled); }
		Assert.Contains(true, seen);
		Assert.Contains(false, seen);
	}

	[Theory]
	[InlineData(2, "sekera")]
	[InlineData(3, "knife")]
	[InlineData(4, "fireball")]
	[InlineData(5, "plasmaBullet")]
	[InlineData(6, "sip")]
	[InlineData(7, "plasmaBullet")]
	[InlineData(8, "sip")]
	[InlineData(9, "plasmaBullet")]
	[InlineData(10, "plasmaBullet")]
	public void TheEnemyFiresItsLevelsProjectilesAndSweepsThemWhenItDies(int level, string tag)
	{
		// Player.Fly keeps the chicken up, so the 120 frames run without a loss.
		Player.Enter(level, 0);
		var arrowsAtOnce = new List<int>();
		var seen = new Dictionary<GameObject, int>();
		for (int i = 0; i < 120; i++)
		{
			Player.Fly(Host.FrameTime);
			GameObject[] shots = GameObject.FindGameObjectsWithTag(tag);
			// Only arrows first seen more than three passes earlier are checked, and those with
			// speed under 1 are skipped, so a new or nearly stopped arrow can't fail the direction
			// test.
			foreach (GameObject s in shots.Where(s => s.name == "arrow(Clone)" && seen.ContainsKey(s) && seen[s] < i - 3))
			{
				Vector2 v = s.GetComponent<Rigidbody2D>().velocity;
				if (v.x * v.x + v.y * v.y < 1) continue;
				// nose is the arrow's -x axis turned by its rotation; a dot product above 0.99
				// times the speed means the arrow points within about 8 degrees of its flight.
				Vector3 nose = s.transform.rotation * new Vector3(-1, 0, 0);
				Assert.True(v.x * nose.x + v.y * nose.y > 0.99f * System.Math.Sqrt(v.x * v.x + v.y * v.y));
			}
			// TryAdd succeeds only for shots not seen before, so each entry counts the shots that
			// appeared in that pass; level 8 must show two appearing together.
			arrowsAtOnce.Add(shots.Count(s => seen.TryAdd(s, i)));
		}
		Assert.False(GameManager.gameLost);
		Assert.All(seen.Keys, s => Assert.Equal(Scenes.EnemyShots, s.layer));
		// Level 7's projectiles come with exactly three gravity scales: -0.2, 0 and 0.2.
		if (level == 7) Assert.Equal(new[] { -0.2f, 0f, 0.2f }, seen.Keys.Select(s => s.GetComponent<Rigidbody2D>().gravityScale).Distinct().OrderBy(g => g));
		if (level == 8) Assert.Equal(2, arrowsAtOnce.Max());
		// Level 10's shooter is Ebullet1, and levels 2 and 3 get no sound check.
		string shooter = level == 10 ? "Ebullet1" : "Ebullet";
		if (level != 2 && level != 3) Assert.NotEmpty(Play.Get<AudioSource>(shooter).played);

		Assert.NotEmpty(GameObject.FindGameObjectsWithTag(tag));
		// After the kill and 3.5 s, no projectile with the level's tag is left.
		Kill();
		Host.Run(3.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag(tag));
	}

	[Fact]
	public void AFireballThatHitsPlaysHitAndIsGoneSoonAfter()
	{
		Player.Enter(4, 0);
		GameObject hit = null;
		// Waits up to 600 frames for a fireball whose Animator received the "hit" trigger.
		for (int i = 0; i < 600 && hit == null; i++)
		{
			Host.Frame();
			hit = GameObject.FindGameObjectsWithTag("fireball").FirstOrDefault(f => f.GetComponent<Animator>().triggers.Contains("hit"));
		}
		Assert.NotNull(hit);
		Host.Run(0.15f);
		// Compared with ==, as Unity's object equality treats a destroyed object as null: the
		// fireball is still there at 0.15 s and gone by 2.65 s.
		Assert.True(hit != null);
		Host.Run(2.5f);
		Assert.True(hit == null);
	}

	[Fact]
	public void EachHitShrinksTheBarAndTheEnemyDiesOnceSavingTheLevel()
	{
		Player.Enter(2, 0);
		var enemy = Play.Get<EnemyScript>("enemy");
		// The enemy's played list grows by one per hit, so its count is the hit count.
		var birds = Play.Get<AudioSource>("enemy").played;
		float last = 1;
		for (int i = 0; i < 60 * 30 && !GameManager.gameWin; i++)
		{
			int hits = birds.Count;
			Player.Fly(Host.FrameTime);
			// Checked before the bar because the winning hit sets the bar to 0 rather than to 1
			// less 0.1 per hit.
			if (GameManager.gameWin) break;
			// For example, after three hits the bar must read 0.7 to three decimals.
			Assert.Equal(1 - 0.1f * birds.Count, Bar.localScale.x, 3);
			if (birds.Count > hits) Assert.True(Bar.localScale.x < last);
			last = Bar.localScale.x;
		}
		Assert.True(GameManager.gameWin);
		Assert.Equal(0f, Bar.localScale.x);
		var chicken = Play.Get<slepiceController>("Chicken");
		// The win freezes the chicken, saves l2Done as "ok" and sets time to 0.1, which is back at
		// 1 by 2.8 s later.
		Assert.True(chicken.slepiceRB.isKinematic);
		Assert.False(chicken.slepiceAlive);
		Assert.Equal("ok", PlayerPrefs.GetString("l2Done"));
		Assert.Equal(0.1f, Time.timeScale);
		Host.Run(2.8f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(180f, enemy.transform.rotation.eulerZ(), 1);
		Assert.Equal(0f, Play.Find("levelCleared").transform.localPosition.x);

		// With the saves wiped, another hit on the dead enemy must not save l2Done again, so
		// GetString returns its default "".
		PlayerPrefs.DeleteAll();
		Hit("bullet");
		Host.Run(1f);
		Assert.Equal("", PlayerPrefs.GetString("l2Done"));
	}

	[Fact]
	public void TheBarCountsAsEmptyAtATenthAndPlasmaHitsTakeTheirOwnStep()
	{
		Player.Enter(6, 0);
		var enemy = Play.Get<EnemyScript>("enemy");
		enemy.transform.position = new Vector3(5, 0, 0);
		// A plasma hit plus a bullet hit leave 0.85, so from a full bar the plasma hit took 0.05
		// and the bullet 0.1.
		Hit("plasmaBullet");
		Hit("bullet");
		Assert.Equal(0.85f, Bar.localScale.x, 3);

		// 0.21 less 0.1 is 0.11 and the enemy lives; 0.2 less 0.1 is 0.1, so the bar goes to 0 and
		// the enemy dies.
		SetHealth(0.21f);
		Hit("bullet");
		Assert.True(enemy.enemyAlive);
		SetHealth(0.2f);
		Hit("bullet");
		Assert.Equal(0f, Bar.localScale.x);
		Assert.False(enemy.enemyAlive);
	}

	[Fact]
	public void LevelTensWinGoesToTheEnding()
	{
		Player.Enter(10, 0);
		Kill();
		// Level 10's win saves l10Done, then loads scene 11 between 4.3 and 4.7 s.
		Host.Run(4.3f);
		Assert.Equal(10, Play.Scene);
		Assert.Equal("ok", PlayerPrefs.GetString("l10Done"));
		Host.Run(0.4f);
		Assert.Equal(11, Play.Scene);
	}

	[Fact]
	public void KnockingTheBarrelsOffTheLineWinsLevelOne()
	{
		Player.Enter(1, 7);
		// Within thirty seconds of flying, level 1 is won, with all three barrels past x 5.3.
		Player.Fly(30f);
		Assert.True(GameManager.gameWin);
		Assert.All(new[] { "barrel1", "barrel2", "barrel3" }, b => Assert.True(Play.Find(b).transform.position.x > 5.3f));
		Host.Run(3f);
		Assert.Equal("ok", PlayerPrefs.GetString("l1Done"));
		Assert.Equal(0f, Play.Find("levelCleared").transform.localPosition.x, 1);
	}

	[Fact]
	public void TheTimerCountsUntilTheWinAndKeepsTheBestTime()
	{
		Player.Enter(6, 0);
		Player.Fly(2f);
		// Only the first nine characters are compared, so any text from "Time: 2.00" to "Time:
		// 2.09" matches.
		Assert.Equal("Time: 2.0", Play.Get<Text>("TimerText").text.Substring(0, 9));
		Kill();
		Host.Run(1f);
		var timer = Play.Get<TIMER_MANAGER>("TIMER_MANAGER");
		// The finish text is the timer with two decimals, for example 2.07 as "2.07", and the same
		// value is saved as bestTime; under 10 s all three stars show.
		Assert.Equal(timer.timer.ToString("f2"), Play.Get<Text>("FinishTime").text);
		Assert.Equal(timer.timer, PlayerPrefs.GetFloat("bestTime"));
		Assert.True(timer.timer < 2.2f);
		Assert.All(new[] { "1star", "2star", "3star" }, s => Assert.True(Play.Get<SpriteRenderer>(s).enabled));
	}

	/// <summary>
	/// Band edges: 10 gives three stars, 10.01 gives two, 20 gives two and 20.01 gives one.
	/// </summary>
	[Theory]
	[InlineData(10f, 3)]
	[InlineData(10.01f, 2)]
	[InlineData(20f, 2)]
	[InlineData(20.01f, 1)]
	public void StarsFollowTheTimeBands(float time, int stars)
	{
		Play.Start("6");
		Play.Get<TIMER_MANAGER>("TIMER_MANAGER").timer = time;
		// Setting gameWin directly and running one frame reaches the finish display without
		// playing the level.
		GameManager.gameWin = true;
		Host.Frame();
		Assert.Equal(stars, new[] { "1star", "2star", "3star" }.Count(s => Play.Get<SpriteRenderer>(s).enabled));
	}

	[Fact]
	public void OnlyABetterTimeReplacesTheBest()
	{
		Play.Start("6");
		PlayerPrefs.SetFloat("bestTime", 5f);
		var timer = Play.Get<TIMER_MANAGER>("TIMER_MANAGER");
		timer.timer = 7f;
		GameManager.gameWin = true;
		Host.Frame();
		Assert.Equal(5f, PlayerPrefs.GetFloat("bestTime"));
		// A worse time of 7 keeps bestTime at 5, and the best-time text shows "5.00".
		Assert.Equal("5.00", Play.Get<Text>("BestTime").text);
		timer.timer = 3f;
		// With gameWin still set, the next frame must let the time of 3 replace the best.
		Host.Frame();
		Assert.Equal(3f, PlayerPrefs.GetFloat("bestTime"));
	}

	[Fact]
	public void ThePigWalksAndStartsAgainAtTheEndAndTheWindmillTurns()
	{
		Play.Start("1");
		Transform pig = Play.Find("prase").transform;
		Transform mill = Play.Find("rotateMlyn").transform;
		Host.Run(3f);
		// Precision 0 rounds both sides, so any x from -2.5 to -1.5 passes; the windmill sits near
		// -136 degrees about z after 3 s.
		Assert.Equal(-2f, pig.position.x, 0);
		Assert.InRange(mill.rotation.eulerZ(), -137f, -135f);
		Host.Run(4.8f);
		// By 7.8 s the pig is past x -7.
		Assert.True(pig.position.x < -7);
	}
}

/// <summary>
/// eulerZ assumes a rotation about z alone, where q.z and q.w are the sine and cosine of half the
/// angle, so doubling atan2 gives the angle. For example, 90 degrees has z = w ≈ 0.707, atan2 gives
/// 45, and the result is 90. Any x or y part is ignored.
/// </summary>
static class Angles
{
	/// <summary>The angle about z in degrees, in (-180, 180].</summary>
	public static float eulerZ(this Quaternion q) { return (float)(2 * System.Math.Atan2(q.z, q.w) * 180 / System.Math.PI); }
}
