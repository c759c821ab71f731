// A plain stand-in for Unity, which can't run here: the members src/ calls, and Scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public struct Vector3
{
    public float x, y, z;

    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3 { x = a.x - b.x, y = a.y - b.y, z = a.z - b.z };
}

public class Object
{
    public static implicit operator bool(Object obj) => obj != null && Scene.objects.Contains((obj as Component)?.gameObject ?? obj);

    public static void Destroy(GameObject obj, float t = 0) => Scene.Later(t, obj.Kill);
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

    public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Scene.Later(time, () => Scene.Call(this, methodName));
}

public class Rigidbody : Component
{
    public Vector3 velocity;
}

public class Transform : Component
{
    public Vector3 position;
    public Transform parent;

    public int childCount => Scene.objects.Count(o => o.transform.parent == this);

    public Transform GetChild(int index) => Scene.objects.Where(o => o.transform.parent == this).ElementAt(index).transform;

    public void SetParent(Transform p) => parent = p;
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag;

    public GameObject()
    {
        AddComponent<Transform>();
        Scene.objects.Add(this);
    }

    public Transform transform => (Transform)components[0];

    public bool activeSelf { get; private set; } = true;

    /// <summary>
    /// This stub calls only OnEnable when a component is added and leaves Awake to the next
    /// Scene.Step, unlike Unity, which runs Awake and then OnEnable inside AddComponent on an
    /// active object.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        if (activeSelf)
        {
            Scene.Call(c, "OnEnable");
        }
        return c;
    }

    public void SetActive(bool value)
    {
        if (value != activeSelf)
        {
            activeSelf = value;
            components.ForEach(c => Scene.Call(c, value ? "OnEnable" : "OnDisable"));
        }
    }

    public static GameObject FindGameObjectWithTag(string tag) => Scene.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

    internal void Kill()
    {
        if (this)
        {
            SetActive(false);
            components.ForEach(c => Scene.Call(c, "OnDestroy"));
            Scene.objects.Remove(this);
        }
    }
}

public static class Scene
{
    internal static List<GameObject> objects = new();
    private static List<(float, Action)> due = new();
    private static HashSet<(Component, string)> started = new();
    private static float time;

    internal static void Later(float t, Action action) => due.Add((time + t, action));

    /// <summary>
    /// Only non-public instance methods are found here, so a public Update or OnEnable is never
    /// called in this stub, unlike Unity, which calls message methods whatever their access.
    /// </summary>
    internal static void Call(Component c, string method)
    {
        if (c && (method is not ("Awake" or "Start") || started.Add((c, method))))
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
        }
    }

    public static void Step(float seconds)
    {
        foreach (var method in new[] { "Awake", "Start", "FixedUpdate", "Update" })
        {
            objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList().ForEach(c => Call(c, method));
        }
        time += seconds;
        foreach (var d in due.Where(d => d.Item1 <= time).ToList())
        {
            due.Remove(d);
            d.Item2();
        }
    }

    public static void Clear()
    {
        objects.ToList().ForEach(o => o.Kill());
        due.Clear();
    }
}
