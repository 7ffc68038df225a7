// Stand-in for Unity's UnityEngine, not the engine: objects, components and the transform tree,
// with only the members that the game and the example call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public class Object
  {
    public virtual string name { get; set; }

    public override string ToString() { return name + " (" + GetType().FullName + ")"; }

    public static void Destroy(Object obj)
    {
      // Destruction takes effect at once here and accepts only a GameObject; Unity delays it to
      // the end of the frame and can also destroy a single component.
      GameObject go = (GameObject)obj;
      go.transform.SetParent(null);
      Engine.Remove(go);
    }

    // Copies the object with its components and children.
    public static Object Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
      // Unity runs Awake on the copy's active scripts inside Instantiate; here Awake and Start
      // wait for the next Engine.Step.
      GameObject copy = original.Copy(null, original.name + "(Clone)");
      copy.transform.position = position;
      copy.transform.rotation = rotation;
      return copy;
    }
  }

  public class GameObject : Object
  {
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();
    internal bool inScene = true;

    public GameObject(string name)
    {
      this.name = name;
      transform = AddComponent<Transform>();
      Engine.objects.Add(this);
    }

    public GameObject gameObject { get { return this; } }
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
    /// <summary>
    /// Unlike Unity, this calls no OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) { activeSelf = value; }

    public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
    public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

    public T AddComponent<T>() where T : Component, new()
    {
      T c = new T();
      c.gameObject = this;
      components.Add(c);
      return c;
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
      // An undefined tag gives null here, while Unity throws.
      return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    // Calls the method of that name on each MonoBehaviour of the object, as Unity does.
    public void SendMessage(string methodName, object value = null)
    {
      bool received = false;
      foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
        received |= Engine.Call(b, methodName, value);
      if (!received)
        Debug.Log("SendMessage " + methodName + " has no receiver!");
    }

    internal GameObject Copy(Transform parent, string copyName)
    {
      GameObject copy = new GameObject(copyName);
      copy.tag = tag;
      copy.activeSelf = activeSelf;
      copy.transform.SetParent(parent);
      copy.transform.localPosition = transform.localPosition;
      copy.transform.localRotation = transform.localRotation;
      foreach (Component c in components.Where(c => c != transform))
        copy.components.Add(c.CopyTo(copy));
      foreach (Transform child in transform.children)
        child.gameObject.Copy(copy.transform, child.name);
      return copy;
    }
  }

  public class Component : Object
  {
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    public bool CompareTag(string tag) { return gameObject.tag == tag; }

    internal virtual Component CopyTo(GameObject owner)
    {
      // This is a shallow copy, so fields that refer to the original's children still point at the
      // original. Unity instead points them at the matching objects in the copy.
      Component c = (Component)MemberwiseClone();
      c.gameObject = owner;
      return c;
    }
  }

  public class MonoBehaviour : Component
  {
    internal bool started;

    public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
    public static void print(object message) { Debug.Log(message); }

    internal override Component CopyTo(GameObject owner)
    {
      MonoBehaviour b = (MonoBehaviour)base.CopyTo(owner);
      b.started = false;
      return b;
    }
  }

  // Keeps its place relative to its parent, so a child moves and turns with it.
  public class Transform : Component, IEnumerable
  {
    Transform parentTransform;
    internal readonly List<Transform> children = new List<Transform>();
    internal Vector3 localPosition;
    internal Quaternion localRotation = Quaternion.identity;

    public Transform parent { get { return parentTransform; } set { SetParent(value); } }

    public Vector3 position
    {
      get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
      set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
    }

    public Quaternion rotation
    {
      get { return parent == null ? localRotation : parent.rotation * localRotation; }
      set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
    }

    // Keeps the world position and rotation.
    public void SetParent(Transform newParent)
    {
      Vector3 p = position;
      Quaternion r = rotation;
      if (parent != null) parent.children.Remove(this);
      parentTransform = newParent;
      if (newParent != null) newParent.children.Add(this);
      position = p;
      rotation = r;
    }

    public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
    public void Translate(Vector3 translation) { position += rotation * translation; }
    public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
      Quaternion q = Quaternion.AngleAxis(angle, axis);
      position = point + q * (position - point);
      rotation = q * rotation;
    }
  }
}
