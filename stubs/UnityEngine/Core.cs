// Stand-in for the Unity engine (not Unity itself): objects, components, the frame loop and
// coroutines, with only the members that the game's scripts call and the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Destroying a component here queues its whole object, unlike Unity, which removes only
        /// that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj as GameObject ?? ((Component)obj).gameObject);

        public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).kept = true;
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf { get; private set; }
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform => (Transform)components[0];

        public GameObject(string name, bool active = true)
        {
            this.name = name;
            activeSelf = active;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// No OnEnable or OnDisable is called here when activity changes, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>Active itself and under an active parent.</summary>
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            // Unity's serializer gives public string fields an empty string.
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (field.FieldType == typeof(string) && field.GetValue(component) == null)
                    field.SetValue(component, string.Empty);
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public IEnumerable<Component> Components => components;

        /// <summary>The first active object of that name, in the loaded scene or among the kept ones.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class Transform : Component
    {
        /// <summary>
        /// Position is two-dimensional here, unlike Unity's Vector3 Transform.position.
        /// </summary>
        public Vector2 position;
        public Transform parent;
    }

    /// <summary>
    /// Adding one gives an object a second transform here while transform still returns the first,
    /// unlike Unity, where a RectTransform replaces the object's Transform.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 localPosition;
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class SpaceAttribute : Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the named IEnumerator method at once up to its first yield, then once a frame.</summary>
        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            var routine = new Engine.Coroutine { owner = this, body = (IEnumerator)method.Invoke(this, null) };
            Engine.coroutines.Add(routine);
            Engine.Step(routine);
        }
    }

    /// <summary>The host's side of the stand-in: scenes, the frame loop, and what the scripts threw.</summary>
    public static class Engine
    {
        internal class Coroutine { public MonoBehaviour owner; public IEnumerator body; public double resumeAt; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static int? pendingLoad;
        internal static double time;
        public static readonly List<Exception> Errors = new List<Exception>();

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        /// <summary>A clean engine: no objects, no keys, time scale 1.</summary>
        public static void Reset()
        {
            objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); Errors.Clear();
            pendingLoad = null; time = 0; Time.timeScale = 1;
            Input.Hold();
            Input.EndFrame();
        }

        /// <summary>Destroys every object not kept, then builds the scene and makes it active.</summary>
        public static void LoadScene(int buildIndex)
        {
            objects.RemoveAll(o => !o.kept);
            ForgetCoroutinesOfTheDead();
            SceneManagement.SceneManager.active = new SceneManagement.Scene(scenes[buildIndex].name, buildIndex);
            scenes[buildIndex].build();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        public static void Frame()
        {
            foreach (var behaviour in Behaviours().Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            if (Time.timeScale != 0)
            {
                Time.fixedTime = (float)time;
                // FixedUpdate runs once a frame here, unlike Unity, which runs it as many times as
                // fixed steps fit into the elapsed time.
                foreach (var behaviour in Behaviours().ToList()) Call(behaviour, "FixedUpdate");
            }
            foreach (var behaviour in Behaviours().ToList()) Call(behaviour, "Update");
            time += Time.deltaTime;
            // A coroutine of an inactive object only waits here and resumes when the object is
            // reactivated, unlike Unity, which stops it on deactivation.
            foreach (var routine in coroutines.ToList())
                if (routine.owner.gameObject.activeInHierarchy && time + 1e-6 >= routine.resumeAt)
                    Step(routine);
            foreach (var dead in destroyQueue) objects.Remove(dead);
            destroyQueue.Clear();
            ForgetCoroutinesOfTheDead();
            Input.EndFrame();
            if (pendingLoad is int index)
            {
                pendingLoad = null;
                LoadScene(index);
            }
        }

        static void ForgetCoroutinesOfTheDead() => coroutines.RemoveAll(c => !objects.Contains(c.owner.gameObject));

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

        static void Call(MonoBehaviour behaviour, string name)
        {
            if (name != "Start" && !behaviour.started) return;
            var method = behaviour.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
            if (method == null) return;
            try { method.Invoke(behaviour, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Step(Coroutine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) coroutines.Remove(routine);
                else routine.resumeAt = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
            catch (Exception e)
            {
                coroutines.Remove(routine);
                Report(e);
            }
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}
