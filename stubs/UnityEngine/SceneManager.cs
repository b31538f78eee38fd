// Part of the plain stand-in for the Unity engine: scenes and frames.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene { public string name; public int buildIndex; }

public static class SceneManager
{
    // The build settings' scene list, and what makes a scene's objects: both set by the start.
    public static string[] scenes = { };
    public static Action<string> build;
    static int active;

    public static Scene GetActiveScene() => new() { name = scenes[active], buildIndex = active };
    public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(scenes, sceneName));

    // Destroys the scene but for what DontDestroyOnLoad kept, makes the new one, then wakes it.
    public static void LoadScene(int sceneBuildIndex)
    {
        foreach (var g in GameObject.scene.Where(g => !g.kept).ToArray()) Object.Destroy(g);
        var kept = GameObject.scene.Count;
        build(scenes[active = sceneBuildIndex]);
        foreach (var g in GameObject.scene.Skip(kept).ToArray()) g.SendMessage("Awake");
    }

    // Runs one frame: Start before a behaviour's first Update, then the coroutines that are due.
    public static void Frame(float seconds)
    {
        Time.time += Time.deltaTime = seconds * Time.timeScale;
        foreach (var b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b != null))
        {
            if (!b.started) b.Call("Start", null);
            b.started = true;
            b.Call("Update", null);
        }
        MonoBehaviour.RunCoroutines();
        Input.down.Clear();
    }
}
