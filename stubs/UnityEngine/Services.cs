// Stand-in for Unity's UnityEngine, not the engine: physics, logging, scenes, saved settings, web
// requests, sound, camera and GUI, with only the members that the game and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
  public class BoxCollider : Component
  {
    public Vector3 size = new Vector3(1, 1, 1);
  }

  public struct RaycastHit
  {
    public Transform transform;
    public float distance;
    public Vector3 point;
  }

  public static class Physics
  {
    // The nearest box, lying along the world axes, of an active object with a BoxCollider that the
    // line enters; a box the line starts in is not hit, as in Unity.
    public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
    {
      hitInfo = new RaycastHit();
      float nearest = float.MaxValue;
      Vector3 line = end - start;
      foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
      {
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) continue;
        Vector3 low = go.transform.position - box.size * 0.5f, high = go.transform.position + box.size * 0.5f;
        float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
        for (int i = 0; i < 3; i++)
        {
          if (line[i] == 0)
          {
            if (start[i] < low[i] || start[i] > high[i]) leave = float.NegativeInfinity;
            continue;
          }
          float a = (low[i] - start[i]) / line[i], b = (high[i] - start[i]) / line[i];
          enter = Math.Max(enter, Math.Min(a, b));
          leave = Math.Min(leave, Math.Max(a, b));
        }
        if (enter < 0 || enter > 1 || enter > leave || enter >= nearest) continue;
        nearest = enter;
        hitInfo = new RaycastHit { transform = go.transform, point = start + line * enter, distance = Vector3.Distance(start, end) * enter };
      }
      return hitInfo.transform != null;
    }
  }

  public static class Debug
  {
    public static void Log(object message) { Console.WriteLine(message); }
    public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
  }

  public static class Application
  {
    public static int targetFrameRate;
    public static string loadedLevelName = "";
    internal static int levelToLoad = -1;

    // The host loads that scene after the frame.
    public static void LoadLevel(int index) { levelToLoad = index; }
  }

  // Kept in a file, a line a key: key=value. The setting PLAYERPREFS names the file.
  public static class PlayerPrefs
  {
    public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

    static Dictionary<string, string> Load()
    {
      return !File.Exists(path) ? new Dictionary<string, string>()
        : File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
    }

    static void Save(string key, string value)
    {
      Dictionary<string, string> prefs = Load();
      prefs[key] = value;
      File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
      string value;
      return Load().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
    }

    public static string GetString(string key)
    {
      string value;
      return Load().TryGetValue(key, out value) ? value : "";
    }

    public static void SetInt(string key, int value) { Save(key, value.ToString()); }
    public static void SetString(string key, string value) { Save(key, value); }
  }

  // A GET through HttpClient; the usual http_proxy setting applies.
  public class WWW
  {
    readonly Task<string> answer;

    public WWW(string url) { answer = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }.GetStringAsync(url); }

    internal void Wait() { ((IAsyncResult)answer).AsyncWaitHandle.WaitOne(); }
    public string text { get { return answer.IsCompletedSuccessfully ? answer.Result : ""; } }
    public string error { get { return answer.IsCompletedSuccessfully ? null : answer.Exception?.InnerException.Message ?? "timeout"; } }
    public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
  }

  public class AudioClip : Object
  {
    public float length = 1;
  }

  // Plays for its clip's length in game time and prints what it plays.
  public class AudioSource : Component
  {
    public AudioClip clip;
    float until;

    public bool isPlaying { get { return Time.time < until; } }
    public void Play() { PlayOneShot(clip); }

    public void PlayOneShot(AudioClip clip)
    {
      Debug.Log("sound " + name + ": " + clip.name);
      until = Math.Max(until, Time.time + clip.length);
    }
  }

  public class Camera : Component
  {
    public bool orthographic;
  }

  public class Material { }
  public class Texture2D { }
  public class GUIStyle { public int fontSize; }
  public class GUISkin { public GUIStyle button = new GUIStyle(); }
  public static class GUI { public static GUISkin skin; }
  public static class Screen { public static int height; }
  public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
  public class Text : Component
  {
    public string text = "";
  }

  public class InputField : Component
  {
    public string text = "";
  }
}
