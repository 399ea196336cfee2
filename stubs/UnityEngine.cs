// Stand-in for the Unity engine, with only the members that src/ and the host call; the host runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    static readonly List<GameObject> destroyed = new();

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
    {
        // The copy starts active whatever the original's state, and its scripts get no Awake.
        // Unity keeps the active state and sends Awake to an active copy.
        GameObject copy = new(original.name) { tag = original.tag };
        foreach (Component component in original.components.Skip(1))
        {
            Component copied = (Component)component.MemberwiseClone();
            copied.gameObject = copy;
            copy.components.Add(copied);
        }
        copy.transform.position = position;
        copy.transform.SetParent(parent);
        foreach (Transform child in original.transform.children)
            Instantiate(child.gameObject, child.position, rotation, copy.transform);
        return copy;
    }

    // Deferred to the end of the frame, as Unity does.
    public static void Destroy(GameObject obj) => destroyed.Add(obj);

    internal static void EndFrame()
    {
        // A destroyed object is only unparented and hidden and stays in All, while Unity removes
        // it.
        foreach (GameObject obj in destroyed)
        {
            obj.transform.SetParent(null);
            obj.SetActive(false);
        }
        destroyed.Clear();
    }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> All = new();
    internal readonly List<Component> components = new();
    public string tag;
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        All.Add(this);
    }

    internal bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Awake is sent when the component is added.
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new() { gameObject = this };
        components.Add(component);
        (component as MonoBehaviour)?.Send("Awake");
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    internal Transform parent;
    internal readonly List<Transform> children = new();
    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
    }
}

// Unity's messages (Awake, Start, Update) are sent by name, whether private or not.
public class MonoBehaviour : Component
{
    internal bool started;

    internal void Send(string message) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public int sortingOrder;
}

// Named blank placeholders.
public class Sprite : Object { }

public class AudioClip : Object { }

// The sound device: it prints what plays and what stops.
public class AudioSource : Component
{
    public AudioClip clip;

    public void Play() => Console.WriteLine($"{gameObject.name} plays {clip.name}");
    public void Stop() => Console.WriteLine($"{gameObject.name} stops");
    public void PlayOneShot(AudioClip oneShot) => Console.WriteLine($"{gameObject.name} plays {oneShot.name} once");
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new(0, 0, 0);

    public static float Distance(Vector3 a, Vector3 b) => new System.Numerics.Vector3(a.x - b.x, a.y - b.y, a.z - b.z).Length();

    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion
{
    public Quaternion(float x, float y, float z, float w) { }
    public static Quaternion identity => new(0f, 0f, 0f, 1f);
}

public static class Mathf
{
    public static int CeilToInt(float f) => (int)Math.Ceiling(f);
}

public static class Time
{
    public static float deltaTime;
}

public static class Input
{
    public static Vector3 mousePosition;
    internal static bool down, held, up;

    /// <summary>
    /// These stay true until set again, unlike Unity, where the down and up checks hold for a
    /// single frame.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => button == 0 && down;
    public static bool GetMouseButton(int button) => button == 0 && held;
    public static bool GetMouseButtonUp(int button) => button == 0 && up;
}

// The screen and the world share one set of coordinates here.
public class Camera
{
    public static Camera main { get; } = new();

    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
}

public static class Application
{
    public static string identifier;

    // There is no browser: the address is printed.
    public static void OpenURL(string url) => Console.WriteLine("Opens " + url);
}

// Kept in a small file in the working folder, so that progress survives a restart.
public static class PlayerPrefs
{
    const string FileName = "PlayerPrefs.txt";

    public static int GetInt(string key, int defaultValue = 0) => Load().GetValueOrDefault(key, defaultValue);

    public static void SetInt(string key, int value)
    {
        Dictionary<string, int> prefs = Load();
        prefs[key] = value;
        File.WriteAllLines(FileName, prefs.Select(pref => pref.Key + "=" + pref.Value));
    }

    static Dictionary<string, int> Load() => File.Exists(FileName)
        ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
        : new();
}

public static class RemoteSettings
{
    static readonly Dictionary<string, int> values = new();
    public static event Action Updated;

    public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);

    internal static void Set(string key, int value)
    {
        values[key] = value;
        Updated?.Invoke();
    }
}
