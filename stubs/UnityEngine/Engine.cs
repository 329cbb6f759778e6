// Stand-in for Unity's engine services and built-in components (not rebuilt): only the members that
// the game's scripts call. Art and sound are placeholders: an AudioSource is silent, a Material empty.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log (object message) => Console.Error.WriteLine (message);
        public static void LogError (object message) => Console.Error.WriteLine ("Error: " + message);
    }

    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Values live only in Runtime.Prefs for this process and are cleared by Runtime.Reset; Unity
    /// keeps them on the device between sessions.
    /// </summary>
    public static class PlayerPrefs
    {
        public static void SetInt (string key, int value) => Runtime.Prefs[key] = value;
        public static int GetInt (string key) => Runtime.Prefs.TryGetValue (key, out object value) && value is int i ? i : 0;
        public static void SetFloat (string key, float value) => Runtime.Prefs[key] = value;
        public static float GetFloat (string key) => Runtime.Prefs.TryGetValue (key, out object value) && value is float f ? f : 0;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true once played, as no clip ever ends; Unity's turns false when
        /// playback finishes.
        /// </summary>
        public void Play () => isPlaying = true;
    }

    public class Animation : Behaviour
    {
        public string playing;

        public void CrossFade (string animation, float fadeLength) => playing = animation;
        public bool IsPlaying (string name) => playing == name;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

        public void SetBool (string name, bool value) => bools[name] = value;
        public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
    }
}
