// Stand-in for Unity's UnityEngine, not the engine: vectors, rotations (System.Numerics does the
// math), colours and random numbers, with only the members that the game and the example call.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
  public struct Vector3
  {
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
    public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
    public static Vector3 right { get { return new Vector3(1, 0, 0); } }
    public static Vector3 up { get { return new Vector3(0, 1, 0); } }
    public static Vector3 down { get { return new Vector3(0, -1, 0); } }

    /// <summary>
    /// An index other than 0 or 1 gives z in this stub, unlike Unity, which throws for an index
    /// outside 0 to 2.
    /// </summary>
    internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
    public static float Distance(Vector3 a, Vector3 b) { return ((N.Vector3)(a - b)).Length(); }

    public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
    public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
  }

  public struct Quaternion
  {
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

    static N.Quaternion Num(Quaternion q) { return new N.Quaternion(q.x, q.y, q.z, q.w); }
    static Quaternion Of(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

    public static Quaternion operator *(Quaternion a, Quaternion b) { return Of(N.Quaternion.Normalize(Num(a) * Num(b))); }
    public static Vector3 operator *(Quaternion q, Vector3 v) { return N.Vector3.Transform(v, Num(q)); }

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
      return Of(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * MathF.PI / 180));
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return Of(N.Quaternion.Slerp(Num(a), Num(b), Math.Clamp(t, 0, 1))); }
    public static Quaternion Inverse(Quaternion q) { return Of(N.Quaternion.Inverse(Num(q))); }

    // Degrees, turned about Z, then X, then Y, as Unity reads them.
    public Vector3 eulerAngles
    {
      get
      {
        float ex = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
        float ey = MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
        float ez = MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
        return new Vector3(Deg(ex), Deg(ey), Deg(ez));
      }
    }

    static float Deg(float rad) { return (rad * 180 / MathF.PI + 360) % 360; }
  }

  public struct Color
  {
    public float r, g, b, a;

    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

    public static Color red { get { return new Color(1, 0, 0); } }
    public static Color magenta { get { return new Color(1, 0, 1); } }
    public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
  }

  public static class Random
  {
    static readonly System.Random generator = new System.Random();

    public static int Range(int min, int max) { return generator.Next(min, max); }
  }
}
