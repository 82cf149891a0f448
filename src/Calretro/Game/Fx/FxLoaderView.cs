/*
 * Wraps SceneManager: the active scene's name, and loading a scene by name.
 */
namespace Calretro.Game.Fx
{
	using UnityEngine.SceneManagement;

	public static class FxLoaderView
	{
		public static string currentLevelName
		{
			get { return SceneManager.GetActiveScene().name; }
		}

		public static void LoadScene(string name)
		{
			SceneManager.LoadScene(name);
		}
	}
}
