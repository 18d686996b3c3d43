// A plain stand-in for the Unity engine: objects, components, the frame loop and the small services the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    bool destroyed;

    // False for null and for destroyed objects, as the engine's objects test.
    public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

    /// <summary>
    /// In this stub Destroy only sets a flag, at once. Unlike Unity, the object stays in the scene
    /// list, and its behaviours keep getting Start, Update and trigger messages.
    /// </summary>
    public static void Destroy(Object obj) => obj.destroyed = true;

    // Components on active objects, in creation order.
    public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object =>
        Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

    public static T FindFirstObjectByType<T>() where T : Object => FindObjectsByType<T>(FindObjectsSortMode.None).FirstOrDefault();
}

public enum FindObjectsSortMode { None }

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
        transform = AddComponent<Transform>();
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        activeSelf = value;
        // Deactivating an object ends the coroutines of the behaviours under it.
        Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        // Only Awake is sent here. OnEnable is never sent, and SetActive sends nothing, unlike
        // Unity. So a behaviour added while its object is inactive never gets Awake, even after it
        // is activated.
        if (component is MonoBehaviour && activeInHierarchy)
        {
            Engine.Send(component, "Awake");
        }
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;
    public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

    // The object itself, then its active children depth-first.
    public T[] GetComponentsInChildren<T>() => InChildren<T>(gameObject).ToArray();

    static IEnumerable<T> InChildren<T>(GameObject g) =>
        g.components.OfType<T>().Concat(g.transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => InChildren<T>(c.gameObject)));
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);
}

public class ScriptableObject : Object
{
}

public class SerializeField : Attribute
{
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header)
    {
    }
}

public class TextAreaAttribute : Attribute
{
    public TextAreaAttribute(int minLines, int maxLines)
    {
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}

// The host's side: what the loaded scene holds, and one frame of the engine's loop.
public static class Engine
{
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<Coroutine> coroutines = new List<Coroutine>();
    static int frame;

    internal class Coroutine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public int frame;
        public float resumeAt;
    }

    // Unloads every object, as loading another scene does.
    public static void Reset()
    {
        objects.Clear();
        coroutines.Clear();
        Physics.overlaps.Clear();
        Time.time = 0;
    }

    public static void Frame()
    {
        frame++;
        List<MonoBehaviour> live = Object.FindObjectsByType<MonoBehaviour>(FindObjectsSortMode.None).Where(b => b.enabled).ToList();
        foreach (MonoBehaviour b in live.Where(b => !b.started && Live(b)))
        {
            b.started = true;
            Send(b, "Start");
        }
        Call(live, "FixedUpdate");
        Physics.Step();
        Call(live, "Update");
        foreach (Coroutine c in coroutines.ToList().Where(c => c.frame < frame && Time.time >= c.resumeAt - 0.001f))
        {
            if (coroutines.Contains(c) && !Resume(c))
            {
                coroutines.Remove(c);
            }
        }
        Time.time += Time.deltaTime;
        Input.down.Clear();
        Input.mouse = Vector2.zero;
    }

    static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

    static void Call(List<MonoBehaviour> live, string message)
    {
        foreach (MonoBehaviour b in live.Where(Live))
        {
            Send(b, message);
        }
    }

    // Messages are the scripts' own methods, private ones included, found by name.
    internal static void Send(Component c, string message, params object[] args) =>
        c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);

    // Runs to the first yield at once.
    internal static void Start(MonoBehaviour owner, IEnumerator body)
    {
        Coroutine c = new Coroutine { owner = owner, body = body, frame = frame };
        if (Resume(c))
        {
            coroutines.Add(c);
        }
    }

    static bool Resume(Coroutine c)
    {
        bool more = c.body.MoveNext();
        c.resumeAt = c.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        return more;
    }
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 seconds here, where Unity measures each frame. So 50 frames make one second,
    /// and FixedUpdate runs exactly once per frame.
    /// </summary>
    public static float deltaTime => 0.02f;
    public static float fixedDeltaTime => 0.02f;
    internal static float time;
}

public enum KeyCode { A, C, D, E, S, W, Space, LeftShift }

public static class Input
{
    // Set by the host: the keys held this frame, those that went down on it, and the mouse's move.
    public static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
    public static Vector2 mouse;

    public static bool anyKeyDown => down.Count > 0;
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);

    /// <summary>
    /// Keys give -1, 0 or 1 at once, as GetAxisRaw does in Unity; Unity's GetAxis eases toward
    /// those values over several frames.
    /// </summary>
    public static float GetAxis(string axisName) => axisName switch
    {
        "Horizontal" => Axis(KeyCode.D, KeyCode.A),
        "Vertical" => Axis(KeyCode.W, KeyCode.S),
        "Mouse X" => mouse.x,
        "Mouse Y" => mouse.y,
        _ => throw new ArgumentException("Input axis " + axisName + " is not set up")
    };

    static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogError(object message) => Console.WriteLine("Error: " + message);
}

public static class Application
{
    public static event Action quitting;

    /// <summary>
    /// This only raises quitting and returns; unlike a Unity player, nothing closes.
    /// </summary>
    public static void Quit() => quitting?.Invoke();
}

public class Camera : Behaviour
{
    public static Camera main => Object.FindObjectsByType<Camera>(FindObjectsSortMode.None).FirstOrDefault(c => c.CompareTag("MainCamera"));
}

public class AudioSource : Behaviour
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Texture2D : Object
{
    public int width, height;

    public Texture2D(int width, int height)
    {
        this.width = width;
        this.height = height;
    }
}

public class Sprite : Object
{
    public Texture2D texture { get; private set; }

    /// <summary>
    /// The rect and pivot are ignored; only the texture is kept.
    /// </summary>
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
}
