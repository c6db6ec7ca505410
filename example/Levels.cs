// The ten level scenes. The chicken flies at x -5 and fires to the right; the enemy hops at x 5
// and its shooters fire along the ground from its feet, so a chicken that keeps level is out of
// their line of fire and one that sits on the ground is in it.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>Layers: the chicken's bullets and shells, the enemy's projectiles, the chicken, the barrels.</summary>
	public const int ChickenShots = 8, EnemyShots = 9, ChickenLayer = 10, BarrelLayer = 11;
	/// <summary>
	/// Height at which Shooter places every enemy shooter. The ground box is centred at y -4 and 1
	/// tall, so its top is at -3.5. A 1-tall chicken resting on it spans -3.5 to -2.5 and covers
	/// -2.8. At its start height of 0 it spans -0.5 to 0.5, well clear of that line.
	/// </summary>
	const float Muzzle = -2.8f;

	/// <summary>
	/// Builds a projectile prefab through Host.Prefab and returns its Rigidbody2D, which is what
	/// the shooter scripts below are handed. Layer, gravity scale and mass come from the caller.
	/// The collider is a box of width by height, or, with circle set, a circle whose diameter is
	/// width.
	/// </summary>
	static Rigidbody2D Projectile(string name, int layer, float gravity, float mass, float width, float height, bool circle = false)
	{
		GameObject p = Host.Prefab(name);
		p.layer = layer;
		p.AddComponent<SpriteRenderer>();
		var body = p.AddComponent<Rigidbody2D>();
		body.gravityScale = gravity;
		body.mass = mass;
		// Height is unused for a circle: the plasma shot's width of 0.3 gives a radius of 0.15.
		if (circle) p.AddComponent<CircleCollider2D>().radius = width / 2;
		else Box(p, width, height);
		return body;
	}

	static Rigidbody2D Bullet(string name, bool circle = false)
	{
		// Every chicken bullet has no gravity, mass 0.02 and a 0.3 by 0.15 collider on the
		// ChickenShots layer. So it flies straight and, by the layer rules in Level, passes
		// through the chicken, enemy projectiles and other bullets.
		Rigidbody2D bullet = Projectile(name, ChickenShots, 0, 0.02f, 0.3f, 0.15f, circle);
		// Only bullets get destroyBulletOnCollision; shells do not.
		bullet.gameObject.AddComponent<destroyBulletOnCollision>();
		return bullet;
	}

	static Rigidbody2D Shell()
	{
		// Shells fall under gravity scale 1 and have a smaller 0.15 by 0.08 box.
		Rigidbody2D shell = Projectile("shell", ChickenShots, 1, 0.02f, 0.15f, 0.08f);
		// In the engine a trigger collider makes no physical contact, so a falling shell reports
		// overlaps but pushes nothing aside.
		shell.GetComponent<BoxCollider2D>().isTrigger = true;
		return shell;
	}

	/// <summary>A shooter of the chicken's, inactive, its muzzle clear of the chicken's collider.</summary>
	static GameObject Gun(GameObject chicken, string name, float x = 0.9f)
	{
		// Placed x units right of the chicken at its height and parented to it. With the default
		// 0.9 and the chicken at -5, the shooter sits at -4.1, just ahead of the chicken's 1-wide
		// box, which ends at -4.5.
		GameObject go = Make(name, chicken.transform.position.x + x, chicken.transform.position.y, chicken);
		go.layer = ChickenShots;
		// Sound reuses an AudioSource that is already there, so the minigun's later Sound call
		// sets its loop clip on this same source.
		Sound(go);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static GameObject Shells(GameObject gun, float wait, bool minigun, slepiceController slepice)
	{
		// The ejection point is 0.7 left of the gun and 0.2 above it; for a gun at (-4.1, 0) that
		// is (-4.8, 0.2).
		GameObject go = Make("shells", gun.transform.position.x - 0.7f, gun.transform.position.y + 0.2f, gun);
		// The minigun takes minigunShellSpawner and every other gun takes shellSpawner. Each gets
		// its own new shell prefab, the chicken's controller and an ejection interval, which
		// matches the gun's waitBetweenShot wherever the caller sets one.
		if (minigun)
		{
			var spawner = go.AddComponent<minigunShellSpawner>();
			spawner.bullet = Shell();
			spawner.slepice = slepice;
			spawner.waitBetweenShot = wait;
		}
		else
		{
			var spawner = go.AddComponent<shellSpawner>();
			spawner.bullet = Shell();
			spawner.slepice = slepice;
			spawner.waitBetweenShot = wait;
		}
		// The ejector starts inactive; each gun holds it in its shells field.
		go.SetActive(false);
		return go;
	}

	static SpriteRenderer Flash(GameObject gun)
	{
		// The muzzle flash sits 0.3 right of its gun, at -3.8 for a gun at -4.1. Only the renderer
		// is returned, since that is what the uzi, P90 and minigun keep.
		GameObject go = Make("muzzle", gun.transform.position.x + 0.3f, gun.transform.position.y, gun);
		return go.AddComponent<SpriteRenderer>();
	}

	static GameObject Panel(string name, float x, float y)
	{
		// A panel has a sprite but no collider; callers that need one add it with Box.
		GameObject go = Make(name, x, y);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static void Level(int n)
	{
		// These are global Physics2D settings, so repeating them on each level changes nothing.
		// The chicken's shots ignore the chicken, enemy projectiles and each other, and enemy
		// projectiles ignore each other. Enemy projectiles can still hit the chicken, and the
		// chicken's shots still hit the barrels and objects on the default layer, where the enemy
		// is.
		Physics2D.IgnoreLayerCollision(ChickenShots, ChickenLayer);
		Physics2D.IgnoreLayerCollision(ChickenShots, EnemyShots);
		Physics2D.IgnoreLayerCollision(ChickenShots, ChickenShots);
		Physics2D.IgnoreLayerCollision(EnemyShots, EnemyShots);

		// At z -10 the camera sits in front of the z 0 plane on which Make puts every object.
		Make("Main Camera", 0, 0).transform.localPosition = new Vector3(0, 0, -10);
		// The ground spans y -4.5 to -3.5 and the sky 3 to 4, both 30 wide from x -15 to 15. So
		// the panels at x 30 and -30 lie outside the play area.
		Box(Make("ground", 0, -4), 30, 1);
		Box(Make("sky", 0, 3.5f), 30, 1);
		foreach (float x in new[] { -9.5f, 9.5f })
		{
			// Trees at x -9.5 and 9.5, 10 tall, close the sides; the left one is tree1, the right
			// one tree2, and both are tagged stromy.
			GameObject tree = Make(x < 0 ? "tree1" : "tree2", x, 0);
			tree.tag = "stromy";
			tree.AddComponent<SpriteRenderer>();
			Box(tree, 1, 10);
		}

		// Panels first: the chicken and the enemy point at them.
		GameObject restarterPanel = Panel("restarter", 30, 0);
		// Only the restarter panel gets a collider. goHome1 is its child, 2 below it, so it is
		// hidden whenever the panel is inactive.
		Box(restarterPanel, 3, 2);
		var restarter = restarterPanel.AddComponent<restarter>();
		Button<goHome1>(30, -2, restarterPanel);
		// The cleared panel carries three buttons 3 apart, at x -33, -30 and -27.
		GameObject clearedPanel = Panel("levelCleared", -30, 0);
		var cleared = clearedPanel.AddComponent<levelCleared>();
		Button<clearedMenuNext>(-33, -2, clearedPanel);
		Button<ClearedGoMenu>(-30, -2, clearedPanel);
		Button<restartMenu>(-27, -2, clearedPanel);

		// The chicken, with the guns it shows and the shooters it fires.
		GameObject chicken = Make("Chicken", -5, 0);
		chicken.tag = "Player";
		chicken.layer = ChickenLayer;
		chicken.AddComponent<SpriteRenderer>();
		var body = chicken.AddComponent<Rigidbody2D>();
		// In the engine a kinematic body is moved only by scripts, not by gravity or collisions.
		body.isKinematic = true;
		Box(chicken, 1, 1);
		Sound(chicken);
		chicken.AddComponent<Animator>();
		var slepice = chicken.AddComponent<slepiceController>();
		slepice.JumpForce = 250;
		slepice.restart = restarter;
		// Seven clips, named kvak1 to kvak7.
		slepice.slepiceKvaK = new AudioClip[7];
		for (int i = 0; i < 7; i++) slepice.slepiceKvaK[i] = new AudioClip("kvak" + (i + 1));
		var weapons = chicken.AddComponent<slepiceWeapons>();
		// The eight gun sprites sit at x -4.6, 0.4 right of the chicken, all inactive. The shooter
		// list built below follows the same order, so index i in weapons and in bullets is the
		// same gun.
		string[] guns = { "pistol", "glock", "uzi", "shotgun", "p90", "sniper", "plasma", "minigun" };
		weapons.weapons = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			weapons.weapons[i] = Make(guns[i], -4.6f, 0, chicken);
			weapons.weapons[i].AddComponent<SpriteRenderer>();
			weapons.weapons[i].SetActive(false);
		}

		GameObject g = Gun(chicken, "pistolBullet");
		var pistol = g.AddComponent<pistolBullet>();
		// Pistol: speed 20, one shot every 0.5 seconds, no shells and no flash.
		pistol.bullet = Bullet("pistolShot"); pistol.bulletSpeed = 20; pistol.waitBetweenShot = 0.5f;
		pistol.weaponSound = new AudioClip("pistol"); pistol.slepice = slepice;

		g = Gun(chicken, "GlockBullet");
		var glock = g.AddComponent<GlockBullet>();
		glock.bullet = Bullet("glockShot"); glock.bulletSpeed = 20; glock.waitBetweenShot = 0.4f;
		// The glock ejects a shell every 0.4 seconds, the same as its firing interval.
		glock.weaponSound = new AudioClip("glock"); glock.slepice = slepice; glock.shells = Shells(g, 0.4f, false, slepice);

		g = Gun(chicken, "uziBullet");
		var uzi = g.AddComponent<uziBullet>();
		// The uzi is given no waitBetweenShot here; it has a muzzle flash and ejects a shell every
		// 0.2 seconds.
		uzi.bullet = Bullet("uziShot"); uzi.bulletSpeed = 20; uzi.uziSound = new AudioClip("uzi");
		uzi.slepice = slepice; uzi.uziMuzzle = Flash(g); uzi.shells = Shells(g, 0.2f, false, slepice);

		g = Gun(chicken, "shotgunBullet");
		var shotgun = g.AddComponent<shotgunBullet>();
		// The shotgun fires every 0.7 seconds and has no shells or flash.
		shotgun.bullet = Bullet("shotgunShot"); shotgun.bulletSpeed = 20; shotgun.waitBetweenShot = 0.7f;
		shotgun.weaponSound = new AudioClip("shotgun"); shotgun.slepice = slepice;

		g = Gun(chicken, "p90Bullet");
		var p90 = g.AddComponent<p90Bullet>();
		// The P90 is set up like the uzi, with its own clip placed in the fields named after the
		// uzi.
		p90.bullet = Bullet("p90Shot"); p90.bulletSpeed = 20; p90.uziSound = new AudioClip("p90");
		p90.slepice = slepice; p90.uziMuzzle = Flash(g); p90.shells = Shells(g, 0.2f, false, slepice);

		g = Gun(chicken, "sniperBullet");
		var sniper = g.AddComponent<sniperBullet>();
		// The sniper is the only gun faster than 20, at 30, with shots and shells every 0.8
		// seconds.
		sniper.bullet = Bullet("sniperShot"); sniper.bulletSpeed = 30; sniper.waitBetweenShot = 0.8f;
		sniper.weaponSound = new AudioClip("sniper"); sniper.slepice = slepice; sniper.shells = Shells(g, 0.8f, false, slepice);

		g = Gun(chicken, "plasmaSlepiceBullet");
		var plasma = g.AddComponent<plasmaSlepiceBullet>();
		// The plasma shot is the one circular bullet, with radius 0.15.
		plasma.plasma = Bullet("plasmaShot", true); plasma.bulletSpeed = 20; plasma.waitBetweenShot = 0.8f;
		plasma.plasmaSound = new AudioClip("plasma"); plasma.slepice = slepice;

		g = Gun(chicken, "minigunBullet");
		var minigun = g.AddComponent<minigunBullet>();
		minigun.bullet = Bullet("minigunShot"); minigun.bulletSpeed = 20; minigun.waitBetweenShot = 0.15f;
		// The loop clip goes on the gun's own AudioSource, while the start and wind-down clips are
		// kept as fields.
		Sound(g).clip = new AudioClip("minigunLoop");
		minigun.start = new AudioClip("minigunStart"); minigun.down = new AudioClip("minigunDown");
		minigun.slepice = slepice; minigun.minigunMuzzle = Flash(g); minigun.shells = Shells(g, 0.15f, true, slepice);

		// Nine entries: the eight shooters in the gun order above, then noWeapon, an empty object
		// at the chicken's position. All start inactive.
		weapons.bullets = new[] { pistol.gameObject, glock.gameObject, uzi.gameObject, shotgun.gameObject, p90.gameObject,
			sniper.gameObject, plasma.gameObject, minigun.gameObject, Make("noWeapon", -5, 0, chicken) };
		foreach (GameObject shooter in weapons.bullets) shooter.SetActive(false);

		// The level's manager, its dialogue, the timer, the stars, the pause menu and the ads.
		GameObject managerObject = Make("MANAGER", 0, 0);
		Sound(managerObject);
		var manager = managerObject.AddComponent<MANAGER>();
		manager.bubble = new AudioClip("bubble");
		manager.waitStartLevel = 1;
		// Number of dialogue lines: 1 for level 1, 3 for levels 2 to 5 and 10, and none for 6 to
		// 9. The conditional binds to the right, so n = 7 fails n == 1, then fails both n <= 5 and
		// n == 10, and gives 0, leaving _texty empty.
		int texts = n == 1 ? 1 : n <= 5 || n == 10 ? 3 : 0;
		GameObject talk = Make("KONVERZACE", 0, 2);
		talk.AddComponent<KONVERZACE>();
		manager._texty = new GameObject[texts];
		for (int i = 0; i < texts; i++)
		{
			GameObject text = Make("text" + (i + 1), 0, 2, talk);
			Label(text, "level " + n + ", line " + (i + 1));
			text.AddComponent<disableText>();
			text.SetActive(false);
			manager._texty[i] = text;
		}
		Make("TIMER_MANAGER", 0, 0).AddComponent<TIMER_MANAGER>();
		// The time, finish time and best time labels run along the top at y 4, at x -6, -2 and 2.
		Label(Make("TimerText", -6, 4), "Time: 0.00");
		Label(Make("FinishTime", -2, 4), "");
		Label(Make("BestTime", 2, 4), "");
		Make("STARS_MANAGER", 0, 0).AddComponent<STARS_MANAGER>();
		// The star sprites 1star to 3star sit at x 5, 6 and 7 with their renderers off.
		for (int i = 1; i <= 3; i++) Panel(i + "star", 4 + i, 4).GetComponent<SpriteRenderer>().enabled = false;
		var menu = Button<menuButton>(7, 4);
		// The pause panel's buttons are made as its children before it is deactivated, and resume
		// is given the panel itself.
		menu.VyskakovaciMenu = Panel("VyskakovaciMenu", 0, 0);
		Button<resume>(0, 1, menu.VyskakovaciMenu).vyskakovaciMenu = menu.VyskakovaciMenu;
		Button<restart>(0, -1, menu.VyskakovaciMenu);
		Button<goMenu>(0, -3, menu.VyskakovaciMenu);
		menu.VyskakovaciMenu.SetActive(false);
		Make("ADSMANAGER", 0, 0).AddComponent<ADSMANAGER>();

		// Level 1 gets the barrels and the pig and has no enemy; every other level gets the enemy.
		// Here body is the chicken's Rigidbody2D.
		if (n == 1) LevelOne(body, weapons, cleared);
		else Enemy(n, slepice, cleared);
	}

	static void LevelOne(Rigidbody2D chicken, slepiceWeapons weapons, levelCleared cleared)
	{
		for (int i = 0; i < 3; i++)
		{
			// Three barrels are stacked at x 5 with centres at 0, 0.6 and 1.2; with 0.55 boxes
			// that leaves 0.05 between them. Gravity scale 0 keeps the stack from falling in the
			// engine.
			GameObject barrel = Panel("barrel" + (i + 1), 5, 0.6f * i);
			barrel.tag = "barells";
			barrel.layer = BarrelLayer;
			var body = barrel.AddComponent<Rigidbody2D>();
			body.gravityScale = 0;
			body.mass = 0.02f;
			Box(barrel, 0.55f, 0.55f);
		}
		// The linecast runs from (5, -3) to (5, 3), straight through the barrel column. Its mask,
		// 1 << 11 or 2048, selects only the barrel layer.
		var line = Make("linecast", 0, 0).AddComponent<linecast>();
		line.slepice = chicken;
		// The same slepiceWeapons serves as both changeWeapon and activateWeapon.
		line.changeWeapon = line.activateWeapon = weapons;
		line.start = Make("lineStart", 5, -3).transform;
		line.end = Make("lineEnd", 5, 3).transform;
		line.barellMask = 1 << BarrelLayer;
		line.cleared = cleared;

		Transform spawn = Make("praseSpawn", -8, -3).transform;
		GameObject end = Make("praseEnd", 8, -3);
		end.tag = "prase";
		// praseEnd is a trigger at x 8, across the field from the pig's spawn point at x -8.
		Box(end, 0.5f, 1).isTrigger = true;
		GameObject pig = Panel("prase", -8, -3);
		// The pig is kinematic, 1 by 0.8, and walks at speed 2.
		pig.AddComponent<Rigidbody2D>().isKinematic = true;
		Box(pig, 1, 0.8f);
		var walk = pig.AddComponent<prase>();
		walk.speed = 2;
		walk.praseSpawn = spawn;
		Panel("rotateMlyn", -7, 2).AddComponent<rotateMlyn>().speedMlynRotation = 45;
	}

	static Rigidbody2D EnemyShot(string name, float gravity, float width = 0.4f, float height = 0.2f)
	{
		// Enemy projectiles have mass 0.2, ten times a chicken bullet's, and a 0.4 by 0.2 box
		// unless the caller gives another size.
		return Projectile(name, EnemyShots, gravity, 0.2f, width, height);
	}

	/// <summary>Force for a projectile of EnemyShot's mass to leave at that speed.</summary>
	static float Speed(float unitsPerSecond) { return unitsPerSecond * 0.2f / 0.02f; }

	static void Enemy(int n, slepiceController slepice, levelCleared cleared)
	{
		// The enemy's 2 by 2 box at (5, 0.5) spans x 4 to 6 and y -0.5 to 1.5. It stays on the
		// default layer, so the chicken's shots hit it.
		GameObject enemyObject = Panel("enemy", 5, 0.5f);
		enemyObject.tag = "enemy";
		var body = enemyObject.AddComponent<Rigidbody2D>();
		body.isKinematic = true;
		body.mass = 10;
		Box(enemyObject, 2, 2);
		Sound(enemyObject);
		enemyObject.AddComponent<Animator>();
		var enemy = enemyObject.AddComponent<EnemyScript>();
		enemy.EnemyjumpForce = 2200;
		enemy.EnemyhealthBar = Panel("healthBar", 5, 3);
		enemy.cleared = cleared;
		enemy.birdSounds = new AudioClip[5];
		for (int i = 0; i < 5; i++) enemy.birdSounds[i] = new AudioClip("bird" + (i + 1));
		enemy.slepiceLong = new AudioClip("slepiceLong");
		enemy.minigunEnd = new AudioClip("minigunEnd");
		enemy.slepice = slepice;
		// Each ordinary hit takes 0.1, and each plasma hit 0.05, half as much.
		enemy.reduceHealth = 0.1f;
		enemy.reduceHealthPlasma = 0.05f;

		if (n == 10)
		{
			// Level 10 puts two shooters, plasma and L7, on the same spot and returns before the
			// switch.
			Plasma(Shooter("Ebullet1"), enemy, slepice);
			L7(Shooter("Ebullet2").AddComponent<L7Bullet>(), enemy, body);
			return;
		}
		// Levels 2 to 9 each get one shooter named Ebullet. No case is needed for 1 or 10, since
		// neither reaches here.
		GameObject shooter = Shooter("Ebullet");
		switch (n)
		{
			case 2:
				var axe = shooter.AddComponent<sekeraBullet>();
				// Speed(12) is 12 * 0.2 / 0.02 = 120.
				axe.sekera = EnemyShot("sekera", 0); axe.bulletSpeed = Speed(12); axe.enemyRB = body; axe.enemy = enemy;
				break;
			case 3:
				var knife = shooter.AddComponent<KnifeBullet>();
				knife.knife = EnemyShot("knife", 0); knife.bulletSpeed = Speed(12); knife.waitBetweenShot = 1;
				knife.slepice = slepice.GetComponent<Rigidbody2D>(); knife.enemy = enemy;
				break;
			case 4:
				var magic = shooter.AddComponent<magicBullet>();
				// The fireball alone is square, 0.3 by 0.3, and falls with gravity 1; Speed(9.8)
				// gives 98.
				Rigidbody2D fireball = EnemyShot("fireball", 1, 0.3f, 0.3f);
				fireball.gameObject.AddComponent<Animator>();
				fireball.gameObject.AddComponent<destroyFireball>();
				magic.magic = fireball; magic.bulletSpeed = Speed(9.8f); magic.fireBallSound = new AudioClip("fireball"); magic.enemy = enemy;
				break;
			case 5:
				Plasma(shooter, enemy, slepice);
				break;
			case 6:
			// Levels 6 and 8 share the arrow shooter. Level 8 adds an E8Bullet on the same object,
			// with its own arrow prefab and gravity 1.
			case 8:
				var sip = shooter.AddComponent<sipBullet>();
				sip.sip = Arrow(); sip.bulletSpeed = Speed(9.8f); sip.enemyRB = body; sip.sipSound = new AudioClip("arrow"); sip.enemy = enemy;
				if (n == 8)
				{
					var e8 = shooter.AddComponent<E8Bullet>();
					e8.sip = Arrow(); e8.bulletSpeed = Speed(9.8f); e8.gravity = 1; e8.enemyRB = body; e8.sipSound = new AudioClip("arrow"); e8.enemy = enemy;
				}
				break;
			case 7:
				L7(shooter.AddComponent<L7Bullet>(), enemy, body);
				break;
			case 9:
				var l9 = shooter.AddComponent<L9Bullet>();
				// Speed(20) gives 200, the fastest enemy shot.
				l9.bullet = EnemyShot("l9Shot", 0); l9.bulletSpeed = Speed(20); l9.weaponSound = new AudioClip("l9");
				l9.enemyRB = body; l9.enemy = enemy;
				break;
		}
	}

	static GameObject Shooter(string name)
	{
		// Shooters sit at (3.5, Muzzle) with no parent, so they stay put while the enemy hops.
		GameObject go = Make(name, 3.5f, Muzzle);
		Sound(go);
		return go;
	}

	static Rigidbody2D Arrow()
	{
		// Arrows are 0.5 by 0.15, fall with gravity 1, and each gets rotateSip.
		Rigidbody2D arrow = EnemyShot("arrow", 1, 0.5f, 0.15f);
		arrow.gameObject.AddComponent<rotateSip>();
		return arrow;
	}

	static void Plasma(GameObject shooter, EnemyScript enemy, slepiceController slepice)
	{
		// Shared by levels 5 and 10: speed 120 and a shot every 1.2 seconds.
		var plasma = shooter.AddComponent<plasmaBullet>();
		plasma.plasma = EnemyShot("enemyPlasma", 0); plasma.bulletSpeed = Speed(12); plasma.waitBetweenShot = 1.2f;
		plasma.plasmaSound = new AudioClip("enemyPlasma"); plasma.slepice = slepice.GetComponent<Rigidbody2D>(); plasma.enemy = enemy;
	}

	static void L7(L7Bullet l7, EnemyScript enemy, Rigidbody2D body)
	{
		// Shared by levels 7 and 10: Speed(14) gives 140, and gravity1 and gravity2 are opposite,
		// at 0.2 and -0.2.
		l7.bullet = EnemyShot("l7Shot", 0); l7.bulletSpeed = Speed(14); l7.weaponSound = new AudioClip("l7");
		l7.waitBetweenShot = 1.2f; l7.waitTime = 0.3f; l7.gravity1 = 0.2f; l7.gravity2 = -0.2f;
		l7.enemyRB = body; l7.enemy = enemy;
	}
}
