// The scenes of the build, made in code in place of the engine's scene files: each object named
// as the scripts find it, each button named after its script. Sounds are named clips and sprites
// draw nothing.
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void Register()
	{
		// Scene indices: 0 is the menu, 1 to 10 the levels, 11 final, 12 Credits, 13 Preload and
		// 14 NoInternet. Each builder is a delegate that runs when its scene loads.
		Host.AddScene(0, "menu", Menu);
		for (int level = 1; level <= 10; level++)
		{
			// A copy is made on each pass. Without it the lambda would capture the single loop
			// variable, and every level would build with its value after the loop, which is 11.
			int n = level;
			Host.AddScene(n, "level" + n, () => Level(n));
		}
		Host.AddScene(11, "final", Final);
		Host.AddScene(12, "Credits", Credits);
		Host.AddScene(13, "Preload", () => new GameObject("preload").AddComponent<preload>());
		Host.AddScene(14, "NoInternet", () => Button<TryAgainInternet>(0, 0));
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		// The position is set after parenting and in world terms, so the x and y given are where a
		// child appears, not an offset from its parent.
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static BoxCollider2D Box(GameObject go, float width, float height)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		return box;
	}

	/// <summary>A clickable object named after its script.</summary>
	static T Button<T>(float x, float y, GameObject parent = null) where T : MonoBehaviour, new()
	{
		// The object takes the script's type name, so a button is found or clicked by that name;
		// its box is 1.5 by 1.
		GameObject go = Make(typeof(T).Name, x, y, parent);
		Box(go, 1.5f, 1f);
		go.AddComponent<SpriteRenderer>();
		return go.AddComponent<T>();
	}

	static Text Label(GameObject go, string text)
	{
		var label = go.AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Returns the AudioSource already on the object if there is one, so repeated calls leave a
	/// single source.
	/// </summary>
	static AudioSource Sound(GameObject go) { return go.GetComponent<AudioSource>() ?? go.AddComponent<AudioSource>(); }

	static void Menu()
	{
		GameObject cam = Make("Main Camera", 0, 0);
		cam.transform.localPosition = new Vector3(0, 0, -10);
		// The menu is spread over regions: the main buttons near the origin, the level grid from x
		// 16 to 24, and the weapon screen around y -20.
		cam.AddComponent<menucameraStartPosition>();
		Transform camera = cam.transform;

		var play = Button<playButtonScript>(0, 1);
		Sound(play.gameObject);
		play.cameraMenu = camera;
		play.slepicesound = new AudioClip("slepice");
		Button<credits>(0, -1);
		Button<resetPlayerPrefs>(0, -3);
		GameObject shell = Host.Prefab("shell");
		shell.AddComponent<SpriteRenderer>();
		var shellBody = shell.AddComponent<Rigidbody2D>();
		Box(shell, 0.2f, 0.1f).isTrigger = true;
		var shells = Make("menuShells", -4, 2).AddComponent<menuShells>();
		shells.shell = shellBody;
		shells.waitBetweenShot = 0.3f;
		GameObject rotator = Make("weaponRotator", 4, 2);
		rotator.AddComponent<SpriteRenderer>();
		rotator.AddComponent<Rigidbody2D>().isKinematic = true;
		rotator.AddComponent<weaponRotator>();

		// Eleven slots, so index n is level n. Index 0 is never set, and locks[1] stays null
		// because level 1 has no lock.
		var levels = new GameObject[11];
		var locks = new GameObject[11];
		for (int n = 1; n <= 10; n++)
		{
			// Five buttons per row. For n = 7, (7 - 1) % 5 = 1 gives x 18, and y is -1 because n >
			// 5.
			float x = 16 + 2 * ((n - 1) % 5), y = n <= 5 ? 2 : -1;
			levels[n] = Make("level" + n + "Button", x, y);
			Box(levels[n], 1.5f, 1.5f);
			levels[n].AddComponent<SpriteRenderer>();
			Label(levels[n], n.ToString());
			if (n > 1)
			{
				locks[n] = Make("lock" + n, x, y);
				locks[n].AddComponent<SpriteRenderer>();
			}
		}
		levels[1].AddComponent<level1Button>().cameraMenu = camera;
		levels[2].AddComponent<level2Button>().cameraMenu = camera;
		levels[3].AddComponent<level3Button>().cameraMenu = camera;
		levels[4].AddComponent<level4Button>().cameraMenu = camera;
		levels[5].AddComponent<level5Button>().cameraMenu = camera;
		levels[6].AddComponent<level6Button>().cameraMenu = camera;
		levels[7].AddComponent<level7Button>().cameraMenu = camera;
		levels[8].AddComponent<level8Button>().cameraMenu = camera;
		levels[9].AddComponent<level9Button>().cameraMenu = camera;
		levels[10].AddComponent<level10Button>().cameraMenu = camera;
		var unlocker = new GameObject("levelUnlocker").AddComponent<levelUnlocker>();
		unlocker.l2 = levels[2]; unlocker.l3 = levels[3]; unlocker.l4 = levels[4]; unlocker.l5 = levels[5];
		unlocker.l6 = levels[6]; unlocker.l7 = levels[7]; unlocker.l8 = levels[8]; unlocker.l9 = levels[9];
		unlocker.l10 = levels[10];
		unlocker.s2 = locks[2]; unlocker.s3 = locks[3]; unlocker.s4 = locks[4]; unlocker.s5 = locks[5];
		unlocker.s6 = locks[6]; unlocker.s7 = locks[7]; unlocker.s8 = locks[8]; unlocker.s9 = locks[9];
		unlocker.s10 = locks[10];
		Button<backButtonScript>(20, -4).cameraMenu = camera;

		var next = Button<NextButtonWeapons>(23, -23);
		next.cameraMenu = camera;
		Button<backFromWeapons>(17, -23).cameraMenu = camera;
		var selector = new GameObject("WeaponSelectorScript").AddComponent<WeaponSelectorScript>();
		selector.ramecky = new GameObject[8];
		string[] names = { "PISTOL", "GLOCK", "UZI", "SHOTGUN", "SNIPER", "PLASMA", "P90", "MINIGUN" };
		// Read at index i for weapons 2 to 8, so entries 0 and 1 are never used: weapon2 shows
		// LEVEL 1 and weapon8 shows LEVEL 9.
		string[] hints = { "", "", "LEVEL 1", "LEVEL 3", "LEVEL 6", "LEVEL 8", "LEVEL 5", "LEVEL 6", "LEVEL 9" };
		var unlockWeapons = new GameObject("weaponUnlocker").AddComponent<weaponUnlocker>();
		// Seven slots for weapons 2 to 8, weapon i at index i - 2; weapon1 has no hint and no
		// unlock entry.
		unlockWeapons.weaponsColor = new Text[7];
		unlockWeapons.weaponCollider = new BoxCollider2D[7];
		unlockWeapons.unlockAtLevelText = new GameObject[7];
		for (int i = 1; i <= 8; i++)
		{
			// Weapons 1 to 8 sit 2 apart from x 13 to 27 at y -20, each with an inactive frame on
			// the same spot.
			float x = 13 + 2 * (i - 1);
			GameObject weapon = Make("weapon" + i, x, -20);
			BoxCollider2D box = Box(weapon, 1.5f, 1f);
			Text label = Label(weapon, names[i - 1]);
			weapon.AddComponent<SpriteRenderer>();
			weapon.AddComponent<PlayWeapon>().weaponSound = new AudioClip("weapon" + i);
			selector.ramecky[i - 1] = Make("frame" + i, x, -20);
			selector.ramecky[i - 1].AddComponent<SpriteRenderer>();
			selector.ramecky[i - 1].SetActive(false);
			if (i >= 2)
			{
				GameObject hint = Make("unlock" + i, x, -21.5f);
				Label(hint, hints[i]);
				unlockWeapons.weaponsColor[i - 2] = label;
				unlockWeapons.weaponCollider[i - 2] = box;
				unlockWeapons.unlockAtLevelText[i - 2] = hint;
			}
		}
		AddWeaponButton<weapon1>(1, selector, next); AddWeaponButton<weapon2>(2, selector, next);
		AddWeaponButton<weapon3>(3, selector, next); AddWeaponButton<weapon4>(4, selector, next);
		AddWeaponButton<weapon5>(5, selector, next); AddWeaponButton<weapon6>(6, selector, next);
		AddWeaponButton<weapon7>(7, selector, next); AddWeaponButton<weapon8>(8, selector, next);
	}

	static void AddWeaponButton<T>(int i, WeaponSelectorScript selector, NextButtonWeapons next) where T : MonoBehaviour, new()
	{
		// GameObject.Find returns only active objects and finds these by the weapon i names set
		// above. The fields are set by reflection because the constraint gives T no weapons or
		// nextTlacitko member. For a T without such a public field, GetField returns null and
		// SetValue throws.
		T button = GameObject.Find("weapon" + i).AddComponent<T>();
		typeof(T).GetField("weapons").SetValue(button, selector);
		typeof(T).GetField("nextTlacitko").SetValue(button, next.gameObject);
	}

	static void Final()
	{
		var manager = Make("FINALMANAGER", 0, 0);
		Sound(manager);
		var final = manager.AddComponent<FINALMANAGER>();
		final.bubble = new AudioClip("bubble");
		final.slepice = Make("slepice", -3, 0);
		final.bird = Make("bird", 3, 0);
		final.gameOver = Make("gameOver", 0, 2);
		Label(final.gameOver, "GAME OVER");
		// The final scene's three actors start inactive.
		foreach (GameObject go in new[] { final.slepice, final.bird, final.gameOver })
		{
			go.AddComponent<SpriteRenderer>();
			go.SetActive(false);
		}
	}

	static void Credits()
	{
		Label(Make("creditsText", 0, 2), "A CHICKEN WITH GUNS");
		Button<creditsHome>(0, -3);
	}

	/// <summary>The screen as text: the scene, each active object, and the saved PlayerPrefs.</summary>
	public static string Show()
	{
		var s = new StringBuilder();
		Scene scene = SceneManager.GetActiveScene();
		s.Append("scene ").Append(scene.buildIndex).Append(' ').Append(scene.name).Append('\n');
		// Lists the Transform of each active object, so inactive ones such as the pause menu are
		// left out; the cast to Vector2 drops z.
		foreach (Object o in Object.FindObjectsOfType(typeof(Transform)))
		{
			var t = (Transform)o;
			s.Append("  ").Append(t.name).Append(' ').Append(((Vector2)t.position).ToString());
			var text = t.GetComponent<Text>();
			if (text != null) s.Append(" \"").Append(text.text).Append('"');
			var sprite = t.GetComponent<SpriteRenderer>();
			if (sprite != null) s.Append(sprite.enabled ? " sprite on" : " sprite off");
			// Scale is printed only when the x scale differs from 1, to two decimals in the
			// invariant culture.
			if (t.localScale.x != 1) s.Append(" scale ").Append(t.localScale.x.ToString("0.00", CultureInfo.InvariantCulture));
			s.Append('\n');
		}
		foreach (var pair in PlayerPrefs.All()) s.Append("  pref ").Append(pair.Key).Append(" = ").Append(pair.Value).Append('\n');
		return s.ToString();
	}
}
