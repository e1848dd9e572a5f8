// A plain stand-in for the Unity engine, with a plain frame loop (SceneManager.Frame). Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
}

public struct Quaternion { public static Quaternion identity; }
public struct Bounds { public Vector3 center, size; }

public class Object {
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy gets a new Transform, so its scale is zero, unlike Unity, which copies the
        // original's scale and rotation.
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = position;
        foreach (var component in original.components)
            copy.Add((Component)component.MemberwiseClone());
        SceneManager.Send(new[] { copy }, "Awake");
        return copy;
    }
}

public class GameObject : Object {
    public string tag;
    public bool activeSelf = true;
    public Transform transform = new();
    internal List<Component> components = new();

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        SceneManager.objects.Add(this);
        foreach (var type in components)
            Add((Component)Activator.CreateInstance(type));
    }

    /// <summary>
    /// Only a flag here; Unity also sends OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => SceneManager.objects.Find(o => o.activeSelf && o.name == name);

    internal void Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
    }
}

public class Transform { public Vector3 position, localScale; }

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {
    internal bool started;
    List<IEnumerator> routines = new();

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add(routine);
    }

    internal void Resume()
    {
        foreach (var routine in routines.ToArray())
            if (!(routine.Current is WaitForSeconds wait && wait.until > wait.Now) && !routine.MoveNext())
                routines.Remove(routine);
    }

    internal void Call(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Rigidbody2D : Component {
    public Vector2 velocity;
    public float gravityScale = 1;
}

public class Collider2D : Component {
    public Vector2 size;
    public Bounds bounds => new() { center = transform.position, size = size };
}

public class BoxCollider2D : Collider2D { }

public class Animator : Component {
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

// An orthographic camera of size 5 at (0, 0).
public class Camera {
    public static Camera main = new();
    public float aspect;
    public Vector3 ScreenToWorldPoint(Vector3 point) => new((point.x / Screen.width * 2 - 1) * 5 * aspect, (point.y / Screen.height * 2 - 1) * 5);
}

public static class Screen {
    /// <summary>
    /// A fixed 1080 by 1920 screen, where Unity reports the device's.
    /// </summary>
    public static int width = 1080, height = 1920, sleepTimeout;
    public static ScreenOrientation orientation;
}

public static class SleepTimeout { public const int NeverSleep = -1; }
public enum ScreenOrientation { Portrait }
public static class Input { public static Vector3 acceleration; }

public static class Random {
    static System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time { public static float timeScale = 1, time, realtimeSinceStartup; }

public class WaitForSeconds {
    internal float until;
    public WaitForSeconds(float time) => until = Now + time;
    internal virtual float Now => Time.time;
}

public class WaitForSecondsRealtime : WaitForSeconds {
    public WaitForSecondsRealtime(float time) : base(time) { }
    internal override float Now => Time.realtimeSinceStartup;
}

public class AudioClip : Object { }
public class AudioSource {
    /// <summary>
    /// Prints the clip's name instead of playing it.
    /// </summary>
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip.name);
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Application {
    public static bool quit;
    public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    public static void Quit() => quit = true;
}

public class SerializeField : Attribute { }

public static class Social {
    public static ISocialPlatform Active;
    public static ILocalUser localUser => Active.localUser;
    public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
}
}

namespace UnityEngine.SocialPlatforms {

public interface ISocialPlatform {
    ILocalUser localUser { get; }
    void ReportScore(long score, string board, Action<bool> callback);
    void ShowLeaderboardUI();
}

public interface ILocalUser {
    bool authenticated { get; }
    void Authenticate(Action<bool> callback);
}
}

namespace UnityEngine.UI {

public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement {

public struct Scene { public string name; }

public static class SceneManager {
    public static Dictionary<string, Action> scenes = new();
    public static List<GameObject> objects = new();
    static List<(Collider2D, Collider2D)> touching = new();
    static Scene active;

    public static Scene GetActiveScene() => active;

    /// <summary>
    /// The scene is built and sent Awake at once, unlike Unity, which finishes loading in the next
    /// frame.
    /// </summary>
    public static void LoadScene(string name)
    {
        objects = new();
        active.name = name;
        scenes[name]();
        Send(objects, "Awake");
    }

    // Only the active objects of the loaded scene get messages.
    static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> some)
    {
        foreach (var o in some.ToArray())
            foreach (var behaviour in o.components.OfType<MonoBehaviour>())
                if (o.activeSelf && objects.Contains(o))
                    yield return behaviour;
    }

    internal static void Send(IEnumerable<GameObject> some, string message, params object[] args)
    {
        foreach (var behaviour in Behaviours(some))
            behaviour.Call(message, args);
    }

    // One frame: 0.02 s.
    public static void Frame()
    {
        var scene = objects;
        Time.realtimeSinceStartup += 0.02f;
        Time.time += 0.02f * Time.timeScale;
        foreach (var behaviour in Behaviours(scene).Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        if (Time.timeScale > 0)
        {
            Send(scene, "FixedUpdate");
            Move(scene.Where(o => o.activeSelf).ToList());
        }
        Send(scene, "Update");
        foreach (var behaviour in Behaviours(scene))
            behaviour.Resume();
    }

    static void Move(List<GameObject> live)
    {
        foreach (var body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
        {
            body.velocity.y -= 9.81f * body.gravityScale * 0.02f;
            body.transform.position.x += body.velocity.x * 0.02f;
            body.transform.position.y += body.velocity.y * 0.02f;
        }
        var colliders = live.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
        var now = colliders.SelectMany((a, i) => colliders.Skip(i + 1).Where(b => Overlap(a.bounds, b.bounds)).Select(b => (a, b))).ToList();
        // Any two overlapping active colliders raise OnTriggerEnter2D on both, unlike Unity, which
        // also needs a trigger collider and a Rigidbody2D on one side.
        foreach (var (a, b) in now.Except(touching))
        {
            Send(new[] { a.gameObject }, "OnTriggerEnter2D", b);
            Send(new[] { b.gameObject }, "OnTriggerEnter2D", a);
        }
        touching = now;
    }

    static bool Overlap(Bounds a, Bounds b) =>
        Math.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x && Math.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y;
}
}
