// Stand-in for Unity's scene manager: loads the scenes that the host registered, at the start of
// the next frame.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; private set; }
		public string name { get; private set; }

		internal Scene(int index, string name)
		{
			buildIndex = index;
			this.name = name;
		}
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return Host.activeScene; }

		public static void LoadScene(int sceneBuildIndex)
		{
			if (Host.HasScene(sceneBuildIndex)) Host.RequestLoad(sceneBuildIndex);
			else Debug.Log("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
		}

		public static void LoadScene(string sceneName)
		{
			int index = Host.IndexOf(sceneName);
			if (index >= 0) Host.RequestLoad(index);
			else Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
		}
	}
}
