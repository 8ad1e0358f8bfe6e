// A stand-in for the Unity engine: objects, components and behaviours, without rendering or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>
        /// In this stub destruction takes effect at once, so == null turns true immediately. Unity
        /// instead destroys the object after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                go.transform.SetParent(null);
                go.transform.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
                GameObject.all.Remove(go);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aAlive = !ReferenceEquals(a, null) && !a.destroyed;
            bool bAlive = !ReferenceEquals(b, null) && !b.destroyed;
            return aAlive == bAlive && (!aAlive || ReferenceEquals(a, b));
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        // Calls a script's message method by name, private ones too, as the engine does.
        internal void Call(string method, params object[] args)
        {
            for (Type type = GetType(); type != typeof(Object); type = type.BaseType)
            {
                MethodInfo found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (found != null)
                {
                    object[] given = found.GetParameters().Length == 0 ? null : args;
                    found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, given, null);
                    return;
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal readonly string scene;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            scene = SceneManager.building ?? SceneManager.loaded.FirstOrDefault();
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            all.Add(this);
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                if (SceneManager.awaiting != null)
                {
                    SceneManager.awaiting.Add(behaviour);
                }
                else
                {
                    behaviour.Call("Awake");
                }
            }
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                found ??= child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// In this stub, a message that no script on the object handles is silently dropped.
        /// Unity's SendMessage requires a receiver by default and logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal bool Runs => !destroyed && enabled && gameObject.activeInHierarchy;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.now + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            coroutine.Step();
            Engine.routines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => routine.done = true;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T instance = new T();
            instance.Call("Awake");
            return instance;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        internal double resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            done = !routine.MoveNext();
            // In this stub, any yielded value other than WaitForSeconds, a nested Coroutine
            // included, resumes on the next frame. Unity waits for a yielded coroutine to finish.
            resumeAt = Time.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // The host's side of the engine's loop: one call runs one frame of 1/60 s.
    public static class Engine
    {
        private const double Epsilon = 1e-4;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();

        /// <summary>
        /// This stub only ever calls Start, Update, invoked methods and coroutines. FixedUpdate,
        /// LateUpdate, OnEnable and OnDisable never run, unlike in Unity's loop.
        /// </summary>
        public static void Frame()
        {
            Coroutine[] waiting = routines.ToArray();
            behaviours.RemoveAll(b => b.destroyed);
            MonoBehaviour[] live = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in live.Where(b => b.Runs && !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => b.Runs))
            {
                behaviour.Call("Update");
            }
            foreach (var due in invokes.Where(i => i.due <= Time.now + Epsilon).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (!due.owner.destroyed)
                {
                    due.owner.Call(due.method);
                }
            }
            foreach (Coroutine coroutine in waiting.Where(c => !c.done))
            {
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutine.done = true;
                }
                else if (coroutine.resumeAt <= Time.now + Epsilon)
                {
                    coroutine.Step();
                }
            }
            routines.RemoveAll(c => c.done);
            Input.EndFrame();
            Time.now += Time.deltaTime;
        }

        // Clears every scene, object, timer and input, for a fresh start.
        public static void Reset()
        {
            GameObject.all.ToList().ForEach(Object.Destroy);
            SceneManager.loaded.Clear();
            behaviours.Clear();
            invokes.Clear();
            routines.Clear();
            Input.Hold();
            Input.EndFrame();
            Input.mousePosition = Vector3.zero;
            Time.now = 0;
            Time.timeScale = 1f;
        }
    }
}
