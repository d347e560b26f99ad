// Stand-in for the Unity engine, written for this project: not Unity's code.
// Values, math, input, time, log and the built-in components that the scripts use; nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Floor(float f) => (float)Math.Floor(f);
        public static float Ceil(float f) => (float)Math.Ceiling(f);
        public static float Abs(float f) => Math.Abs(f);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static int current;
        static System.Random rng = new System.Random();

        public static int seed
        {
            get => current;
            set { current = value; rng = new System.Random(value); }
        }

        // Un entero entre min (incluido) y max (excluido).
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.Log(message?.ToString());
    }

    public static class Time
    {
        public static float deltaTime => EngineHost.DeltaTime;
    }

    public enum KeyCode { RightArrow, LeftArrow }

    public static class Input
    {
        internal static bool fire1Down, fire1Up;
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Any name other than "Fire1" gives false in this stub, unlike Unity, which throws for a
        /// button that is not set up.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && fire1Down;

        public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && fire1Up;

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize;
        public Rect rect;

        /// <summary>
        /// This always gives the full screen width, ignoring rect, unlike Unity, where the viewport
        /// rect scales the camera's pixel width.
        /// </summary>
        public int pixelWidth => EngineHost.ScreenWidth;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f);
    }

    public class BoxCollider2D : Behaviour { }

    public class AudioSource : Behaviour
    {
        public void Play() { }
    }

    public class Canvas : Behaviour { }
}
