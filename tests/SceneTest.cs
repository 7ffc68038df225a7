using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a scene of the example, as a player would, with PlayerPrefs in a file of its own.
public abstract class SceneTest : IDisposable
{
  protected SceneTest() { PlayerPrefs.path = Path.GetTempFileName(); }
  public void Dispose() { File.Delete(PlayerPrefs.path); }

  // Loads the scene and starts it, as the example does.
  protected static void Load(string scene, string track = null)
  {
    Scenes.Load(scene, track);
    Engine.Step();
  }

  // Runs the player's commands and returns what the game printed.
  protected static string Do(params string[] commands)
  {
    TextWriter console = Console.Out;
    StringWriter output = new StringWriter();
    Console.SetOut(output);
    try { foreach (string c in commands) Player.Do(c); }
    finally { Console.SetOut(console); }
    return output.ToString();
  }

  protected static T Get<T>(string name) { return Player.Find(name).GetComponent<T>(); }
  protected static _Steuerungzig Ball { get { return Get<_Steuerungzig>("ball"); } }
  protected static _HighScore Score { get { return Get<_HighScore>("camera"); } }
  protected static Transform At(string name) { return Player.Find(name).transform; }
}
