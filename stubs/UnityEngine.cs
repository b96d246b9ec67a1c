// Stand-in for the Unity engine, which cannot run here: the members that the scripts call, and for the
// start GameObject.Scene, MonoBehaviour.Play and Resources.Assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        int count = GameObject.Scene.Count;
        GameObject copy = ((GameObject)original).Copy();
        copy.name += "(Clone)";
        copy.transform.position = position;
        MonoBehaviour.Behaviours(GameObject.Scene.Skip(count)).ForEach(b => b.Wake());
        return copy;
    }
}

public class GameObject : Object
{
    public static List<GameObject> Scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Scene.Add(this);
    }

    public Transform transform => (Transform)components[0];
    public bool activeSelf { get; private set; } = true;
    internal bool active => activeSelf && (transform.parent == null ? Scene.Contains(this) : transform.parent.gameObject.active);

    public static GameObject Find(string name) => Scene.FirstOrDefault(o => o.name == name && o.active);

    /// <summary>
    /// Only sets the flag: unlike Unity, no OnEnable or OnDisable is called here.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>() => GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    internal GameObject Copy()
    {
        GameObject copy = new GameObject(name) { activeSelf = activeSelf };
        copy.transform.localPosition = transform.localPosition;
        foreach (Component component in components.Skip(1))
        {
            copy.components.Add(component.Copy(copy));
        }
        foreach (Transform child in transform.children)
        {
            child.gameObject.Copy().transform.SetParent(copy.transform, false);
        }
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component Copy(GameObject owner)
    {
        Component copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        foreach (FieldInfo field in GetType().GetFields())
        {
            if (field.GetValue(this) is Array array)
            {
                field.SetValue(copy, array.Clone());
            }
        }
        return copy;
    }
}

public class Transform : Component
{
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion rotation;
    public Transform parent { get; private set; }

    public Vector3 position
    {
        // Adds up parent offsets only: unlike Unity, parent rotation is ignored.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void SetParent(Transform parent, bool worldPositionStays = true)
    {
        Vector3 world = position;
        this.parent?.children.Remove(this);
        this.parent = parent;
        parent?.children.Add(this);
        if (worldPositionStays)
        {
            position = world;
        }
    }

    public Transform GetChild(int index) => children[index];

    public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
}

public class MonoBehaviour : Component
{
    static List<Coroutine> running = new List<Coroutine>();
    bool awoken, started;

    internal void Wake()
    {
        if (!awoken)
        {
            awoken = true;
            Call("Awake");
        }
    }

    void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        Coroutine coroutine = new Coroutine { owner = this, routine = routine };
        if (coroutine.Step())
        {
            running.Add(coroutine);
        }
        return coroutine;
    }

    public void StopCoroutine(Coroutine coroutine) => running.Remove(coroutine);

    public void Invoke(string method, float seconds) => StartCoroutine(Later(method, seconds));

    IEnumerator Later(string method, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Call(method);
    }

    internal static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> objects) => objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    public static void Play(float seconds)
    {
        List<MonoBehaviour> waking;
        while ((waking = Behaviours(GameObject.Scene).FindAll(b => !b.started)).Count > 0)
        {
            waking.ForEach(b => b.Wake());
            waking.ForEach(b => b.started = true);
            waking.ForEach(b => b.Call("Start"));
        }
        for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++)
        {
            Time.frames++;
            Behaviours(GameObject.Scene).ForEach(b => b.Call("FixedUpdate"));
            running.RemoveAll(c => !c.owner.gameObject.active);
            foreach (Coroutine coroutine in running.Where(c => c.due <= Time.time + 0.001f).ToList())
            {
                if (running.Contains(coroutine) && !coroutine.Step())
                {
                    running.Remove(coroutine);
                }
            }
        }
    }
}

public class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal float due;

    internal bool Step()
    {
        if (!routine.MoveNext())
        {
            return false;
        }
        due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        return true;
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
    internal static int frames;
    public static float time => frames * deltaTime;
    /// <summary>
    /// Fixed at 0.02 for every call, whereas Unity's deltaTime varies per frame outside
    /// FixedUpdate.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public struct Quaternion
{
}

public struct Vector2
{
    public float x, y;
    public static readonly Vector2 zero;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Bounds
{
    public Vector3 size;
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

    /// <summary>
    /// Moves a fixed fraction of the gap each frame and ignores the incoming velocity, unlike
    /// Unity's damped spring, so its results differ from Unity's.
    /// </summary>
    public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
    {
        float step = (target - current) * Math.Min(1, Time.deltaTime / smoothTime);
        currentVelocity = step / Time.deltaTime;
        return current + step;
    }
}

public static class Random
{
    static System.Random random = new System.Random();

    public static Vector3 insideUnitSphere
    {
        get
        {
            Vector3 p;
            do
            {
                p = new Vector3(Next(), Next(), Next());
            }
            while (p.x * p.x + p.y * p.y + p.z * p.z > 1);
            return p;
        }
    }

    static float Next() => (float)random.NextDouble() * 2 - 1;
}

public static class Resources
{
    public static Dictionary<string, Object> Assets = new Dictionary<string, Object>();

    /// <summary>
    /// The type argument is ignored here, unlike Unity, which returns only an asset of that type.
    /// </summary>
    public static Object Load(string path, Type systemTypeInstance) => Assets.GetValueOrDefault(path);
}

public static class PlayerPrefs
{
    static Dictionary<string, int> values = new Dictionary<string, int>();

    public static void SetInt(string key, int value) => values[key] = value;
    public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
    /// <summary>
    /// Save does nothing and values live only in memory, unlike Unity, which writes them to disk.
    /// </summary>
    public static void Save()
    {
    }
    public static void DeleteAll() => values.Clear();
}

public static class Screen
{
    public static int width => 1280;
    public static int height => 720;
}

public static class AudioListener
{
    public static float volume = 1;
}

public class AudioClip : Object
{
}

public class Sprite : Object
{
    public Bounds bounds;
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public Bounds bounds => sprite.bounds;
}

public class BoxCollider2D : Component
{
    public Vector2 size;
}

public class Camera : Component
{
    public float orthographicSize = 5;
    /// <summary>
    /// Finds the camera by the object name Main Camera, unlike Unity, which uses the MainCamera
    /// tag.
    /// </summary>
    public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>();
}
