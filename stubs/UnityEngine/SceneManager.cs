// Stand-in de Unity : pas de scènes, on retient le nom chargé.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
	public static string loadedScene;
	/// <summary>
	/// Only records the name; Unity actually loads the scene.
	/// </summary>
	public static void LoadScene(string name) => loadedScene = name;
}
