// A plain stand-in for the Unity engine, written from what the game's scripts call:
// scene loading.

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    internal static string active = "", next;

    public static Scene GetActiveScene() => new Scene { name = active };

    // Asked for in a frame, the load happens at the frame's end; outside a frame, at once.
    public static void LoadScene(string sceneName)
    {
        next = sceneName;
        if (!Engine.stepping) Engine.Load();
    }
}
