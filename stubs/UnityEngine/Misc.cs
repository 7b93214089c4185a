// A stand-in for the Unity engine (a host, not rebuilt): input, time, randomness, logging, saved settings,
// the application, and the components that a renderer, an animator and a sound system would drive.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly Dictionary<string, float> values = new(), last = new();

        // host: what the keyboard or pad gives for an axis or button ("Horizontal", "Vertical", "Jump")
        public static void SetAxis(string axisName, float value) => values[axisName] = value;

        /// <summary>
        /// An axis never set gives 0 here; Unity throws an ArgumentException for an axis not set up
        /// in the Input Manager.
        /// </summary>
        public static float GetAxisRaw(string axisName) => values.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => GetAxisRaw(buttonName) != 0;
        public static bool GetButtonDown(string buttonName) => GetAxisRaw(buttonName) != 0 && last.GetValueOrDefault(buttonName) == 0;
        public static bool GetButtonUp(string buttonName) => GetAxisRaw(buttonName) == 0 && last.GetValueOrDefault(buttonName) != 0;

        internal static void EndFrame()
        {
            last.Clear();
            foreach (var pair in values) last[pair.Key] = pair.Value;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static void DeleteAll() => ints.Clear();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static bool HasKey(string key) => ints.ContainsKey(key);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> integers = new();
        public int GetInteger(string name) => integers.GetValueOrDefault(name);
        public void SetInteger(string name, int value) => integers[name] = value;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true after Play in this stub, whereas Unity's turns false when a clip
        /// that does not loop ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new(1, 1, 1);
    }
}
