// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): a load takes effect at the end
// of the frame, destroys the old scene's objects and raises sceneLoaded for the host to build.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene active;
		static string pending;

		public static event Action<Scene> sceneLoaded;

		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName) => pending = sceneName;

		public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);

		internal static void LoadPending()
		{
			if (pending == null)
				return;
			EngineLoop.objects.ToList().ForEach(o => o.Remove());
			active.name = pending;
			pending = null;
			EngineLoop.Print("scene " + active.name + " loaded");
			EngineLoop.muted = true;
			try
			{
				sceneLoaded?.Invoke(active);
			}
			finally
			{
				EngineLoop.muted = false;
			}
		}
	}
}
