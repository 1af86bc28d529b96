// Stands in for the Unity engine: what the game's scripts call, and a frame loop that runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;
    public static void Destroy(GameObject obj) => obj.dead = true;
    // The copy is active: an inactive original stands for a prefab.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
    {
        // Only the original's own components are copied here. Unity also clones its children and
        // keeps a copy of an inactive object inactive.
        var s = original.gameObject;
        var g = new GameObject(s.name + "(Clone)") { tag = s.tag, layer = s.layer };
        var map = new Dictionary<object, object> { [s] = g, [s.transform] = g.transform };
        foreach (var c in s.components.Skip(1)) map[c] = g.Add((Component)c.MemberwiseClone());
        foreach (var c in g.components)
            foreach (var f in c.GetType().GetFields(Engine.All))
                if (f.GetValue(c) is { } v && map.TryGetValue(v, out var n)) f.SetValue(c, n);
        (g.transform.position, g.transform.localRotation) = (position, rotation);
        return (T)map[original];
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    internal bool dead;
    internal List<Component> components = new();
    public Transform transform;
    public GameObject(string name) { this.name = name; transform = Add(new Transform()); Engine.objects.Add(this); }
    /// <summary>
    /// Only the object's own flag counts here; in Unity an inactive parent also stops its children.
    /// </summary>
    internal bool on => activeSelf && !dead;
    string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => Add(new T());
    internal T Add<T>(T c) where T : Component { (c.gameObject, c.name) = (this, name); components.Add(c); return c; }
    public static GameObject Find(string name) => Engine.Live.FirstOrDefault(g => ("/" + g.path).EndsWith("/" + name));
    /// <summary>
    /// Any string works as a tag here; Unity throws for a tag that is not defined.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Engine.Live.FirstOrDefault(g => g.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Transform parent;
    Vector3 local;
    public Quaternion localRotation;
    public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
    public Vector3 position
    {
        get => parent == null ? local : parent.position + parent.rotation * local;
        set => local = parent == null ? value : parent.rotation * (value - parent.position); // a half turn undoes itself
    }
    public Vector3 right => rotation * Vector3.right;
    public Vector3 up => new Vector3(0, 1, 0);
    List<Transform> children => Engine.objects.Select(g => g.transform).Where(t => t.parent == this).ToList();
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
}

public class MonoBehaviour : Component
{
    internal bool started;
    public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
}

public class Camera : Component { public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); }

public class Animator : Component
{
    public Dictionary<string, object> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    public void SetInteger(string name, int value) => parameters[name] = value;
    public void SetTrigger(string name) => parameters[name] = true;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    /// <summary>
    /// The mode is ignored and mass taken as 1; Unity divides an impulse by the body's mass.
    /// </summary>
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = (Vector3)velocity + force;
}

public enum ForceMode2D { Impulse }

public class Collider2D : Component
{
    public bool isTrigger;
    public Vector2 size;
    internal bool Holds(Vector3 at, Vector2 extent)
    {
        var d = at - transform.position;
        return Math.Abs(d.x) * 2 < size.x + extent.x && Math.Abs(d.y) * 2 < size.y + extent.y;
    }
}

public class Collision2D { public GameObject gameObject; }

public static class Physics2D
{
    public static bool Linecast(Vector2 start, Vector2 end, int layerMask) => Engine.Each<Collider2D>().Any(c =>
        (layerMask >> c.gameObject.layer & 1) == 1 && Enumerable.Range(0, 101).Any(i => c.Holds(start + ((Vector3)end - start) * (i / 100f), default)));
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static float Distance(Vector2 a, Vector2 b) => ((Vector3)a - b).magnitude;
    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) =>
        Distance(current, target) <= maxDistanceDelta ? target : current + ((Vector3)target - current) * (maxDistanceDelta / Distance(current, target));
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 right => new Vector3(1, 0, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

// Half turns about y only, the only turns the scripts make.
public struct Quaternion
{
    bool turned;
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { turned = y % 360 != 0 };
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { turned = a.turned != b.turned };
    public static Vector3 operator *(Quaternion q, Vector3 v) => q.turned ? new Vector3(-v.x, v.y, -v.z) : v;
}

/// <summary>
/// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not.
/// </summary>
public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }

public struct Rect { public Rect(float x, float y, float width, float height) { } }

public static class GUI { public static string text = ""; public static void Box(Rect position, string text) => GUI.text = text; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

/// <summary>
/// Only sets a flag the input loop and tests read; Unity quits the running application.
/// </summary>
public static class Application { public static bool hasQuit; public static void Quit() => hasQuit = true; }

public enum KeyCode { Space, E, Escape }

public static class Input
{
    internal static float axis;
    internal static KeyCode[] keys;
    /// <summary>
    /// The axis name is ignored and there is no smoothing, unlike Unity.
    /// </summary>
    public static float GetAxis(string axisName) => axis;
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
}

public static class Time { public static float deltaTime, time, timeScale = 1; }

public class SerializeField : Attribute { }

public static class Engine
{
    public const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    public static List<GameObject> objects = new();
    internal static List<(float time, MonoBehaviour script, string method)> invokes = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();
    internal static List<GameObject> Live => objects.Where(g => g.on).ToList();
    public static List<T> Each<T>() => Live.SelectMany(g => g.components.OfType<T>()).ToList();

    static void Send(MonoBehaviour script, string method, params object[] args)
    {
        if (script.gameObject.on) script.GetType().GetMethod(method, All)?.Invoke(script, args);
    }

    static void Send(string method) => Each<MonoBehaviour>().ForEach(s => Send(s, method));

    public static void Frame(float axis, KeyCode[] keys)
    {
        (Input.axis, Input.keys) = (axis, keys);
        Time.deltaTime = Time.timeScale / 50;
        Time.time += Time.deltaTime;
        foreach (var s in Each<MonoBehaviour>().Where(s => !s.started)) { s.started = true; Send(s, "Start"); }
        if (Time.timeScale > 0)
        {
            Send("FixedUpdate");
            // Bodies move by velocity alone here, with no gravity, drag or pushing apart, unlike
            // Unity's default Rigidbody2D.
            foreach (var b in Each<Rigidbody2D>()) b.transform.position += (Vector3)b.velocity * Time.deltaTime;
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Any two overlapping colliders raise the messages here; Unity needs a Rigidbody2D on
            // at least one of them.
            foreach (var a in Each<Collider2D>())
                foreach (var b in Each<Collider2D>())
                    if (a != b && a.Holds(b.transform.position, b.size) && now.Add((a, b)) && !touching.Contains((a, b)))
                        foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                            if (a.isTrigger || b.isTrigger) Send(s, "OnTriggerEnter2D", b);
                            else Send(s, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
            touching = now;
        }
        Send("Update");
        foreach (var i in invokes.Where(i => i.time <= Time.time).ToList()) { invokes.Remove(i); Send(i.script, i.method); }
        Send("OnGUI");
        objects.RemoveAll(g => g.dead);
        if (SceneManager.next != null) SceneManager.Load();
    }
}
