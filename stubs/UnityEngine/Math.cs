// A stand-in for the Unity engine: math, and debug lines that nothing draws.
using System;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public static Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1), up = new Vector3(0, 1, 0), down = new Vector3(0, -1, 0);

    public Vector3(float x, float y, float z)
    {
        this.x = x; this.y = y; this.z = z;
    }

    /// <summary>
    /// A zero vector gives NaN here, unlike Unity, which returns the zero vector.
    /// </summary>
    public Vector3 normalized => this / Distance(this, zero);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

// Here a rotation only keeps the way it faces.
public struct Quaternion
{
    public Vector3 forward;

    public static Quaternion LookRotation(Vector3 forward) => new Quaternion { forward = forward.normalized };
}

public static class Mathf
{
    public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
    public static float Abs(float f) => Math.Abs(f);
    public static float Round(float f) => MathF.Round(f);
}

public struct Color
{
    public float r, b;
    public static Color red = new Color { r = 1 }, blue = new Color { b = 1 };
}

public static class Debug
{
    public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
    {
    }
}

public static class Time
{
    /// <summary>
    /// This is fixed at 0.02 for every frame here, unlike Unity, which measures each frame.
    /// </summary>
    public static float deltaTime = 0.02f;
}
