// A stand-in for the Unity engine: time, input, logging, and the components that only hold state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// In this stub every frame lasts exactly timeScale/60, unlike Unity, where deltaTime is
        /// the measured frame time scaled by timeScale.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
    }

    public enum KeyCode
    {
        F,
        LeftShift,
        Escape
    }

    // The host says which keys and mouse buttons ("mouse0", "mouse1") are held; Engine.Frame ends each frame.
    public static class Input
    {
        private static HashSet<string> held = new HashSet<string>();
        private static HashSet<string> before = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }

        public static void Hold(params string[] names) => held = new HashSet<string>(names);

        internal static void EndFrame() => before = new HashSet<string>(held);

        public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(KeyCode key) => Down(key.ToString().ToLowerInvariant());
        public static bool GetMouseButtonDown(int button) => Down("mouse" + button);
        public static bool GetMouseButtonUp(int button) => before.Contains("mouse" + button) && !held.Contains("mouse" + button);

        // The default input settings: Horizontal from a and d, Vertical from s and w.
        public static bool GetButton(string axis) => Keys(axis).Any(held.Contains);
        public static float GetAxis(string axis) => (held.Contains(Keys(axis)[1]) ? 1 : 0) - (held.Contains(Keys(axis)[0]) ? 1 : 0);

        private static bool Down(string name) => held.Contains(name) && !before.Contains(name);
        private static string[] Keys(string axis) => axis == "Horizontal" ? new[] { "a", "d" } : new[] { "s", "w" };
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
    }

    public class Animator : Behaviour
    {
        // The state last played, for the host and tests to read.
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// In this stub isPlaying stays true once set, whereas in Unity it turns false when the
        /// clip ends or is stopped.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public class Sprite : Object
    {
    }
}
