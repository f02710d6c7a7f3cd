// Stand-in for the Unity engine's static services (time, input, preferences, screen, GUI,
// resources, debug, random), not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Time moves on by a fixed step each frame.</summary>
    public static class Time
    {
        public static float time { get; internal set; }

        public static readonly float deltaTime = 0.1f;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        /// <summary>True in the one frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    /// <summary>Kept in memory for the run; an unset key reads 0.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    /// <summary>Keeps what OnGUI drew in the last frame, for the host to show.</summary>
    public static class GUI
    {
        public static readonly List<(Rect position, Texture image)> drawn = new List<(Rect, Texture)>();

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add((position, image));
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString() => $"({x}, {y}, {width}, {height})";
    }

    public class Texture : Object
    {
    }

    /// <summary>There are no resources: nothing loads.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            return null;
        }
    }

    /// <summary>The log goes to the console; the editor's drawing does nothing.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public struct Color
    {
        public static Color red => new Color();

        public static Color green => new Color();
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>From min up to max, max left out.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }
}
