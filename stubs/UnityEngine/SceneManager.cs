// Stand-in for UnityEngine.SceneManagement: scenes are not written, so a load only changes the active scene's name.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene active;

		public static Scene GetActiveScene() { return active; }
		public static void LoadScene(string sceneName) { active = new Scene { name = sceneName }; }
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			LoadScene(sceneName);
			return new AsyncOperation { isDone = true, progress = 1f };
		}
	}
}
