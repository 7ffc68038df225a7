// The start: does the engine's and the player's part. It builds the scene that the first argument
// names (menu, level1, endless, mover; level1 takes a track as its second), runs the engine
// stand-in's loop and reads the player's commands from standard input, a command a line.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
  public static void Main(string[] args)
  {
    Scenes.Load(args.Length > 0 ? args[0] : "menu", args.Length > 1 ? args[1] : null);
    Engine.Step(); // the scene starts before the player acts
    string line;
    while ((line = Console.ReadLine()) != null)
      Player.Do(line);
  }
}

public static class Player
{
  public static GameObject Find(string name)
  {
    return Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
  }

  public static void Do(string line)
  {
    Console.WriteLine("> " + line);
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (w.Length == 0 ? "" : w[0])
    {
      case "tap":
        Input.Click();
        Engine.Step();
        break;
      case "key":
        KeyCode key = Enum.Parse<KeyCode>(w[1]);
        Input.Hold(key, true);
        Engine.Run(float.Parse(w[2]));
        Input.Hold(key, false);
        break;
      case "wait":
        Engine.Run(float.Parse(w[1]));
        break;
      case "send":
        Find(w[1]).SendMessage(w[2], w.Length > 3 ? Find(w[3]).transform : null);
        break;
      case "type":
        Find(w[1]).GetComponent<InputField>().text = string.Join(" ", w.Skip(2));
        break;
      case "show":
        Show(Find(w[1]));
        break;
      default:
        Console.WriteLine("commands: tap, key NAME SECONDS, wait SECONDS, send OBJECT METHOD [OBJECT], type OBJECT TEXT, show OBJECT");
        break;
    }
  }

  // Position, parent and state, the public fields of its components, and its children.
  static void Show(GameObject go)
  {
    Transform t = go.transform;
    Console.WriteLine(go.name + ": position " + t.position + ", rotation " + t.rotation.eulerAngles
      + ", parent " + (t.parent == null ? "none" : t.parent.name) + ", active " + go.activeSelf);
    foreach (Component c in go.GetComponents<Component>())
      foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        Console.WriteLine("  " + c.GetType().Name + "." + f.Name + " = " + Format(f.GetValue(c)));
    foreach (Transform child in t)
      Console.WriteLine("  child " + child.name + " " + Format(child.GetComponent<Text>()?.text));
  }

  static string Format(object value)
  {
    if (value is UnityEngine.Object o) return o.name;
    if (value is IEnumerable list && !(value is string)) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
    return value == null ? "-" : value.ToString();
  }
}
