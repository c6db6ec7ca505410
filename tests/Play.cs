using System.IO;
using UnityEngine;

/// <summary>Starts the example's scene as its start command does, with the given saved progress,
/// and reads back what the game's scripts did.</summary>
static class Play
{
	public static StringWriter Console;

	public static void Start(string scene, params string[] savedKeys)
	{
		Host.Reset();
		Console = new StringWriter();
		Host.Output = Console;
		Random.InitState(1);
		foreach (string key in savedKeys) PlayerPrefs.SetString(key, "ok");
		Scenes.Register();
		Host.Start(scene);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public static Vector3 Camera { get { return Find("Main Camera").transform.position; } }

	public static int Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex; } }

	/// <summary>A shot with that tag and layer flies into the named object.</summary>
	public static void Shoot(string target, string tag, int layer)
	{
		var shot = new GameObject("test shot") { tag = tag, layer = layer };
		shot.AddComponent<Rigidbody2D>().gravityScale = 0;
		shot.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
		shot.transform.position = Find(target).transform.position;
		Host.Run(0.1f);
		Object.Destroy(shot);
	}

	public static void Click(string name)
	{
		if (!Host.Click(name)) throw new System.InvalidOperationException("no active object named " + name);
	}
}

/// <summary>The player in a level: closes the dialogue with taps and keeps the chicken level.</summary>
static class Player
{
	static readonly Vector2 empty = new Vector2(-1000, -1000);

	public static void Tap() { Host.Touch(empty); }

	/// <summary>Loads the level with the weapon chosen, taps through the dialogue until released.</summary>
	public static void Enter(int level, int weapon, params string[] savedKeys)
	{
		GameManager.weaponSelected = weapon;
		Play.Start(level.ToString(), savedKeys);
		for (int i = 0; i < 40 && !GameManager.gameStarted; i++)
		{
			Tap();
			Host.Run(0.3f);
		}
	}

	/// <summary>Taps whenever the chicken is below its start height, for that many seconds or
	/// until the round ends.</summary>
	public static void Fly(float seconds)
	{
		Transform chicken = Play.Find("Chicken").transform;
		for (int frames = 0; frames < seconds * 60 && !GameManager.gameWin && !GameManager.gameLost; frames++)
		{
			if (chicken.position.y < 0) { Tap(); frames++; }
			else Host.Frame();
		}
	}
}
