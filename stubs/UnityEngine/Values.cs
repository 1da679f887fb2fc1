// A stand-in for the Unity engine: its value types, static helpers and enums, only the members
// that the game's scripts call.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0, 1); }

        /// <summary>
        /// Prints up to three decimals with trailing zeros dropped, in invariant culture, as does
        /// Quaternion below; Unity prints a fixed number of decimals instead.
        /// </summary>
        public override string ToString() { return FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})"); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // Degrees about z first, then x, then y, as the engine turns.
        public static Quaternion Euler(Vector3 euler)
        {
            return Multiply(Multiply(Axis(0, 1, 0, euler.y), Axis(1, 0, 0, euler.x)), Axis(0, 0, 1, euler.z));
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

        public override string ToString() { return FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})"); }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }
    }

    public static class Mathf
    {
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

        public static bool Approximately(float a, float b)
        {
            return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1e-30f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is left out.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Time
    {
        /// <summary>
        /// These are plain writable fields that stay zero until set, unlike Unity, where both are
        /// read-only properties kept by the engine.
        /// </summary>
        public static float deltaTime, time;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Report(message.ToString()); }
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.held.Contains(key) && !Engine.heldBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !Engine.held.Contains(key) && Engine.heldBefore.Contains(key); }
    }

    public static class Application
    {
        public static void Quit() { Engine.QuitRequested = true; }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    /// <summary>
    /// These enums keep only a few members, and HideFlags.DontSave, ForceMode.Acceleration and
    /// these KeyCodes carry numbers other than Unity's, so casts to int differ.
    /// </summary>
    public enum HideFlags { None, DontSave }
    public enum Space { World, Self }
    public enum ForceMode { Force, Acceleration }
    public enum KeyCode { Return, UpArrow, DownArrow }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
    }
}
