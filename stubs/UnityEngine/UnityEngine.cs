// A plain stand-in for the Unity engine: the members that the game's scripts call, and what the start
// needs to build scenes and press keys. No physics, drawing or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }
public enum KeyCode { Escape }
public struct Quaternion { public static Quaternion identity; }
public struct Bounds { public Vector3 size; }
public struct Vector3 { public float x, y; }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public class Object
{
    public string name;
    internal bool destroyed;

    // A destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    /// <summary>
    /// Destroys at once, whereas Unity waits until the end of the current frame.
    /// </summary>
    public static void Destroy(Object target)
    {
        target.destroyed = true;
        if (target is GameObject g)
        {
            GameObject.scene.Remove(g);
            g.components.ForEach(c => c.destroyed = true);
        }
        else ((Component)target).gameObject.components.Remove((Component)target);
    }

    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.position = position;
        copy.SendMessage("Awake");
        return copy;
    }

    public static T[] FindObjectsOfType<T>() => GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    internal bool kept;
    public string tag = "Untagged";
    public bool activeSelf = true;

    // An asset, such as a prefab, stays outside the scene.
    public GameObject(string name, bool asset = false)
    {
        this.name = name;
        AddComponent<Transform>();
        if (!asset) scene.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components.Last();
    }

    public void SendMessage(string methodName, object value = null)
    {
        // A message with no receiver is skipped silently; Unity logs an error for it.
        foreach (var c in components.ToArray()) c.Call(methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Call(string methodName, object value)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class MonoBehaviour : Component
{
    static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
    internal bool started;

    // Runs to the first yield, and on from there once the scaled time waited for has passed.
    public void StartCoroutine(IEnumerator routine)
    {
        // A routine started during Update that yields null goes on in that same frame, whereas
        // Unity resumes it in the next one.
        if (routine.MoveNext()) routines.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    internal static void RunCoroutines()
    {
        routines.RemoveAll(r => r.owner == null);
        foreach (var r in routines.Where(r => Time.time >= r.at).ToArray())
        {
            routines.Remove(r);
            r.owner.StartCoroutine(r.routine);
        }
    }
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Transform : Component { public Vector3 position, localScale = new() { x = 1, y = 1 }; }
public class Rigidbody2D : Component { public Vector2 velocity; }
public class Collider2D : Component { }
public class Collision2D { public GameObject gameObject; }
public class AudioClip : Object { }

public class SpriteRenderer : Component
{
    public Vector2 size = new(1, 1);
    public Bounds bounds => new() { size = { x = size.x * transform.localScale.x, y = size.y * transform.localScale.y } };
}

public class Camera : Component
{
    public float orthographicSize = 5;
    /// <summary>
    /// Takes the first active camera whatever its tag; Unity's needs the MainCamera tag.
    /// </summary>
    public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();
}

public class AudioSource : Component
{
    public bool playOnAwake = true, isPlaying;
    public AudioClip lastOneShot;
    void Awake() => isPlaying = playOnAwake;
    public void Play() => isPlaying = true;
    public void Pause() => isPlaying = false;
    public void Stop() => Pause();
    public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
}

public static class Screen { public const int width = 1920, height = 1080; }
public static class Time { public static float deltaTime, time, timeScale = 1; }

public static class Input
{
    // The keys that go down in the next frame only: the start adds them.
    public static HashSet<KeyCode> down = new();
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class Random
{
    /// <summary>
    /// Never returns max exactly, whereas Unity's float Range can.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Kept in memory only, whereas Unity saves them to disk.
    /// </summary>
    static Dictionary<string, int> values = new();
    public static void SetInt(string key, int value) => values[key] = value;
    public static int GetInt(string key) => values.GetValueOrDefault(key);
    public static bool HasKey(string key) => values.ContainsKey(key);
    public static void DeleteAll() => values.Clear();
}
