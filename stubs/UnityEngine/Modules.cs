// A stand-in for the Unity engine: scenes, UI, events and navigation, holding state only.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    // The host registers a builder per scene name; the objects a builder makes belong to that scene.
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<string> loaded = new List<string>();
        internal static string building;
        internal static List<MonoBehaviour> awaiting;

        public static IReadOnlyList<string> loadedScenes => loaded;

        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                loaded.ToList().ForEach(UnloadScene);
            }
            loaded.Add(sceneName);
            building = sceneName;
            List<MonoBehaviour> built = awaiting = new List<MonoBehaviour>();
            builders[sceneName]();
            building = null;
            awaiting = null;
            // Awake runs once the whole scene is built, as after the engine loads a scene.
            built.ForEach(b => b.Call("Awake"));
        }

        public static void UnloadScene(string sceneName)
        {
            loaded.Remove(sceneName);
            GameObject.all.Where(go => go.scene == sceneName).ToList().ForEach(Object.Destroy);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        private float current;

        public float maxValue { get; set; } = 1f;
        public float value { get => current; set => current = Math.Clamp(value, 0f, maxValue); }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.AI
{
    // No navigation: the agent keeps its destination and whether it is stopped.
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }
        public bool isStopped { get; set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}
