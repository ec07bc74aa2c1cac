// A plain stand-in for the Unity engine: what the game calls, and a frame loop.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y)
{
    public static Vector3 zero => new();
    public static Vector3 left => new(-1f, 0f);
    public static Vector3 right => new(1f, 0f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d);
    public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d);
}

public enum KeyCode { S, LeftArrow, RightArrow }

public static class Input
{
    internal static HashSet<KeyCode> held = new(), before = held;
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => GetKey(key) && !before.Contains(key);
}

public static class Time
{
    public static float timeScale = 1f, deltaTime;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        // Unity makes the copy a child of parent; here the copy gets no parent, and only its
        // starting position is offset by the parent's position, so it does not follow the parent
        // afterwards.
        var copy = new GameObject { tag = original.tag, transform = { position = parent.position + original.transform.position } };
        original.components.ForEach(c => c.CopyTo(copy));
        Engine.Add(copy.components);
        return copy;
    }

    /// <summary>
    /// The object's components leave the scene at once, whereas Unity destroys the object at the
    /// end of the current frame.
    /// </summary>
    public static void Destroy(GameObject gameObject) => Engine.scene.RemoveAll(c => c.gameObject == gameObject);
    public static T FindObjectOfType<T>() => Engine.scene.OfType<T>().FirstOrDefault();
}

public class Transform
{
    public Vector3 position;
}

public class GameObject : Object
{
    public string tag;
    public readonly Transform transform = new();
    internal readonly List<Component> components = new();
    public bool CompareTag(string tag) => this.tag == tag;
    public T AddComponent<T>() where T : Component, new() => (T)new T().CopyTo(this);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

    internal Component CopyTo(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        owner.components.Add(copy);
        return copy;
    }

    internal void Send(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class MonoBehaviour : Component
{
    public bool enabled
    {
        get;
        set
        {
            if (field != (field = value))
            {
                Send(value ? "OnEnable" : "OnDisable");
            }
        }
    } = true;

    public void InvokeRepeating(string method, float time, float repeatRate) =>
        Engine.timers.Add(new(this, method, repeatRate) { due = Engine.now + time });
    public void CancelInvoke(string method) => Engine.timers.RemoveAll(t => t.owner == this && t.method == method);
}

public class Camera : Component
{
    public static Camera main => FindObjectOfType<Camera>();
    public Vector3 ScreenToWorldPoint(Vector3 point) => transform.position + point + new Vector3(-12.5f, -7f);
}

public class Animator : Component
{
    public readonly Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class AudioSource : Component
{
    public int plays;
    public void Play() => plays++;
}

public class Collider2D : Component
{
}

public static class Engine
{
    internal record Timer(MonoBehaviour owner, string method, float rate)
    {
        public double due;
    }

    public static List<Component> scene = new();
    internal static List<Timer> timers = new();
    internal static double now;

    public static void Load(params GameObject[] objects)
    {
        (scene, timers) = (new(), new());
        Add(objects.SelectMany(o => o.components).ToList());
    }

    // Objects wake and start as they enter the scene.
    internal static void Add(List<Component> components)
    {
        scene.AddRange(components);
        components.ForEach(c => c.Send("Awake"));
        components.ForEach(c => c.Send("Start"));
    }

    // Plays a frame of 1/60 s; Update runs at timeScale 0 too.
    public static void Frame(params KeyCode[] keys)
    {
        (Input.before, Input.held) = (Input.held, new(keys));
        now += Time.deltaTime = Time.timeScale / 60f;
        scene.OfType<MonoBehaviour>().Where(b => b.enabled).ToList().ForEach(b => b.Send("Update"));
        foreach (Timer timer in timers)
        {
            for (; timer.due <= now; timer.due += timer.rate)
            {
                timer.owner.Send(timer.method);
            }
        }
        List<Collider2D> bodies = scene.OfType<Collider2D>().ToList();
        foreach (Collider2D a in bodies)
        {
            foreach (Collider2D b in bodies.Where(b => b != a))
            {
                Vector3 d = a.transform.position + b.transform.position * -1f;
                if (d.x * d.x + d.y * d.y < 1f)
                {
                    // OnTriggerEnter2D is sent on every frame that two centres lie within one
                    // unit, with no Rigidbody2D or trigger setting needed. Unity sends it only
                    // once, when contact begins.
                    a.gameObject.components.ForEach(c => c.Send("OnTriggerEnter2D", b));
                }
            }
        }
    }
}
