// Stand-in for Unity's math types (UnityEngine): Vector3, Quaternion, Mathf and Rect, with only the
// members that the game's scripts call. Rotations follow Unity's order: z, then x, then y.
using System;

namespace UnityEngine;

public struct Vector3
{
    public static readonly Vector3 forward = new Vector3(0, 0, 1);
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

    /// <summary>
    /// Private in this stub; Unity's Vector3.Cross is public.
    /// </summary>
    static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var axis = new Vector3(q.x, q.y, q.z);
        Vector3 t = Cross(axis, v) * 2;
        return v + t * q.w + Cross(axis, t);
    }

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

    public static Quaternion Euler(float x, float y, float z) => Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);

    static Quaternion Turn(float ax, float ay, float az, float degrees)
    {
        float half = degrees * MathF.PI / 360;
        return new Quaternion(ax * MathF.Sin(half), ay * MathF.Sin(half), az * MathF.Sin(half), MathF.Cos(half));
    }

    public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    // Each angle from 0 to 360.
    public Vector3 eulerAngles => new Vector3(
        Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
        Degrees(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
        Degrees(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

    static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
}

public static class Mathf
{
    public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;

    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

    // Takes the shorter way round.
    public static float LerpAngle(float a, float b, float t)
    {
        float delta = ((b - a) % 360 + 360) % 360;
        return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
    }
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
}
