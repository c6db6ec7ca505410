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

	public static void Click(string name)
	{
		if (!Host.Click(name)) throw new System.InvalidOperationException("no active object named " + name);
	}
}
