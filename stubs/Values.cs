// Stand-in for the Unity engine: the value types, maths and host inputs that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using Num = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// Supplies value types whose quaternion maths runs through System.Numerics, converting in and
    /// out on every operation, plus static fields holding screen, input and application state that
    /// the host writes and reads directly.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        internal Num.Vector3 N { get { return new Num.Vector3(x, y, z); } }
        internal static Vector3 From(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3})", x, y, z); }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
        internal Num.Quaternion N { get { return new Num.Quaternion(x, y, z, w); } }
        internal static Quaternion From(Num.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
        public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.N * b.N); }
        public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(Num.Vector3.Transform(v.N, q.N)); }
        public static Quaternion Inverse(Quaternion q) { return From(Num.Quaternion.Inverse(q.N)); }
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            if (axis.magnitude == 0) return identity;
            return From(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.N), angle * Mathf.Deg2Rad));
        }
        // Turns about z, then x, then y.
        public static Quaternion Euler(float ex, float ey, float ez)
        {
            return AngleAxis(ey, Vector3.up) * AngleAxis(ex, new Vector3(1, 0, 0)) * AngleAxis(ez, new Vector3(0, 0, 1));
        }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F4}, {1:F4}, {2:F4}, {3:F4})", x, y, z, w); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum Space { World, Self }
    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
    public enum KeyCode { Mouse0 = 323 }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        public const float Deg2Rad = 0.017453292f;
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
    }

    public static class Random
    {
        static System.Random source = new System.Random();
        // The upper bound is excluded.
        public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
    }

    /// <summary>Screen size, as the host sets it.</summary>
    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    /// <summary>Mouse position and held keys, as the host sets them.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
    }

    /// <summary>Level and quit requests are printed and kept for the host to read.</summary>
    public static class Application
    {
        public static int requestedLevel = -1;
        public static bool quitRequested;
        /// <summary>
        /// Unlike Unity, no scene is loaded here: the call returns once the index is recorded and
        /// printed.
        /// </summary>
        public static void LoadLevel(int index) { requestedLevel = index; Console.WriteLine("LoadLevel(" + index + ")"); }
        public static void Quit() { quitRequested = true; Console.WriteLine("Quit()"); }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
