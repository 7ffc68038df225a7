// Stand-in for Unity's player loop, not the engine: the scene's objects and, in steps of a fixed
// 0.02 s of game time, Awake and Start, FixedUpdate, Update, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public static class Engine
  {
    // The scene's objects, in the order they were made.
    public static readonly List<GameObject> objects = new List<GameObject>();
    // Set by the host: builds the scene that Application.LoadLevel names.
    public static Action<int> sceneLoader;

    class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeAt; }
    class Delayed { public MonoBehaviour owner; public string method; public float at; }
    static readonly List<Routine> routines = new List<Routine>();
    static readonly List<Delayed> invokes = new List<Delayed>();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

    // Takes the object and its children out of the scene: a prefab, or a destroyed object.
    public static void Remove(GameObject go)
    {
      go.inScene = false;
      objects.Remove(go);
      foreach (Transform child in go.transform.children)
        Remove(child.gameObject);
    }

    public static void Clear()
    {
      objects.Clear();
      routines.Clear();
      invokes.Clear();
    }

    public static void Run(float seconds)
    {
      for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
        Step();
    }

    public static void Step()
    {
      List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy)
        .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
      List<MonoBehaviour> fresh = live.Where(b => !b.started).ToList();
      fresh.ForEach(b => { b.started = true; Call(b, "Awake"); });
      fresh.ForEach(b => Call(b, "Start"));
      foreach (string message in new[] { "FixedUpdate", "Update" })
        foreach (MonoBehaviour b in live)
          if (Runs(b)) Call(b, message);
      foreach (Routine r in routines.Where(r => Time.time >= r.wakeAt).ToList())
        Resume(r);
      foreach (Delayed c in invokes.Where(c => Time.time >= c.at).ToList())
      {
        invokes.Remove(c);
        if (c.owner.gameObject.inScene) Call(c.owner, c.method);
      }
      Input.EndFrame();
      Time.time += Time.deltaTime;
      if (Application.levelToLoad >= 0)
      {
        int level = Application.levelToLoad;
        Application.levelToLoad = -1;
        Clear();
        sceneLoader(level);
      }
    }

    static bool Runs(MonoBehaviour b) { return b.gameObject.inScene && b.gameObject.activeInHierarchy; }

    // Calls a public or private method by name; one that returns an IEnumerator runs as a coroutine.
    internal static bool Call(MonoBehaviour b, string name, object arg = null)
    {
      MethodInfo m;
      if (!methods.TryGetValue((b.GetType(), name), out m))
        methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (m == null) return false;
      object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
      if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
        StartCoroutine(b, routine);
      return true;
    }

    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
    {
      Resume(new Routine { owner = owner, body = body });
    }

    // Runs the coroutine to its next yield: null waits a frame, WaitForSeconds its time, a WWW its answer.
    static void Resume(Routine r)
    {
      routines.Remove(r);
      if (!r.owner.gameObject.inScene || !r.body.MoveNext()) return;
      WaitForSeconds wait = r.body.Current as WaitForSeconds;
      (r.body.Current as WWW)?.Wait();
      r.wakeAt = Time.time + (wait != null ? wait.seconds : Time.deltaTime) - 0.001f;
      routines.Add(r);
    }

    internal static void Invoke(MonoBehaviour owner, string method, float time)
    {
      invokes.Add(new Delayed { owner = owner, method = method, at = Time.time + time - 0.001f });
    }
  }

  public static class Time
  {
    public static float time;
    public static float deltaTime = 0.02f;
    public static float fixedDeltaTime = 0.02f;
    public static float maximumDeltaTime = 0.3333333f;
    public static float timeScale = 1;
  }

  public enum KeyCode { Space, Escape, W, UpArrow, DownArrow, LeftArrow, RightArrow }

  // Fed by the host: the keys held, and a click for one frame.
  public static class Input
  {
    static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
    static bool clicked;

    public static bool GetKey(KeyCode key) { return held.Contains(key); }
    public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
    public static bool GetMouseButtonDown(int button) { return button == 0 && clicked; }

    public static void Hold(KeyCode key, bool down)
    {
      if (!down) held.Remove(key);
      else if (held.Add(key)) pressed.Add(key);
    }

    public static void Click() { clicked = true; }

    internal static void EndFrame()
    {
      pressed.Clear();
      clicked = false;
    }
  }

  public class WaitForSeconds
  {
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
  }
}
