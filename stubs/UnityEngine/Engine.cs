// Stand-in for the Unity engine, not Unity itself: scene objects, components, the frame loop and
// coroutines, plain as Unity's, for the scripts in src/ and the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The stand-in's player: the loaded scene's root objects, game time, the frame loop and the
    /// running coroutines.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Roots = new List<GameObject>();
        public static bool QuitRequested;
        internal static string ActiveScene = "", PendingScene;
        static long now; // game time in milliseconds
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Steps;
            public long WakeAt;
        }

        /// <summary>Forgets what an earlier run left: scene, coroutines, time and cached PlayerPrefs.</summary>
        public static void Reset()
        {
            Roots.Clear();
            routines.Clear();
            now = 0;
            QuitRequested = false;
            ActiveScene = "";
            PendingScene = null;
            SceneManager.ClearHandlers();
            PlayerPrefs.Reload();
        }

        /// <summary>
        /// One frame: a pending scene replaces the old one, game time moves on, audio plays, then
        /// Start, Update and the coroutines that are due run.
        /// </summary>
        public static void Frame(float seconds)
        {
            if (PendingScene != null)
            {
                foreach (GameObject root in Roots.ToArray()) Object.Destroy(root);
                ActiveScene = PendingScene;
                PendingScene = null;
                SceneManager.RaiseLoaded();
            }
            now += (long)Math.Round(seconds * 1000);
            var components = new List<Component>();
            foreach (GameObject root in Roots.ToArray()) Collect(root, components);
            foreach (AudioSource source in components.OfType<AudioSource>()) source.Advance(seconds);
            // Only Start and Update are ever sent to scripts here; Unity also calls Awake,
            // OnEnable, OnDisable and OnDestroy, and none of those run in this stub.
            var behaviours = components.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started || !behaviour.gameObject.activeInHierarchy) continue;
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && routine.WakeAt <= now) Step(routine);
            }
        }

        static void Collect(GameObject gameObject, List<Component> into)
        {
            if (!gameObject.activeSelf) return;
            into.AddRange(gameObject.components);
            foreach (Transform child in gameObject.transform) Collect(child.gameObject, into);
        }

        static void Call(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null) Safely((Action)method.CreateDelegate(typeof(Action), behaviour));
        }

        /// <summary>As in Unity, a script's exception is logged to the console and the game goes on.</summary>
        internal static bool Safely(Action call)
        {
            try
            {
                call();
                return true;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
                return false;
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { Owner = owner, Steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool more = false;
            if (!Safely(() => more = routine.Steps.MoveNext()) || !more)
            {
                routines.Remove(routine);
                return;
            }
            routine.WakeAt = now + (routine.Steps.Current is WaitForSeconds wait ? wait.milliseconds : 0);
        }

        internal static void StopRoutine(IEnumerator steps) => routines.RemoveAll(r => r.Steps == steps);

        /// <summary>Coroutines stop when their object leaves the active hierarchy, as in Unity.</summary>
        internal static void StopInactive() => routines.RemoveAll(r => !r.Owner.gameObject.activeInHierarchy);
    }

    public class Object
    {
        public string name { get; set; }

        /// <summary>Deep copy of the hierarchy, each component with its field values, under parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = Copy(original);
            copy.name += "(Clone)";
            copy.transform.SetParent(parent);
            return copy;
        }

        static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name);
            copy.activeSelf = original.activeSelf;
            foreach (Component component in original.components) copy.components.Add(component.CloneFor(copy));
            foreach (Transform child in original.transform) Copy(child.gameObject).transform.SetParent(copy.transform);
            return copy;
        }

        /// <summary>
        /// Destroy here acts at once: it detaches the object and stops its coroutines during the
        /// call. Unity waits until the end of the frame, and it also takes any Object, not only a
        /// GameObject.
        /// </summary>
        public static void Destroy(GameObject target)
        {
            target.transform.Detach();
            target.destroyed = true;
            Engine.StopInactive();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>Joins the loaded scene as a root object.</summary>
        public GameObject(string name)
        {
            this.name = name;
            // Every object here gets a RectTransform. Unity gives a plain Transform to an object
            // made with new GameObject.
            transform = new RectTransform { gameObject = this };
            Engine.Roots.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active => activeInHierarchy;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value) Engine.StopInactive();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            // MemberwiseClone copies every field, private and non-serialized ones included, and
            // the copy shares any object a field refers to. Unity copies only serialized fields,
            // and points references inside the copied hierarchy at the copies.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            Detach();
            parent = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.Roots.Add(gameObject);
        }

        /// <summary>Leaves its parent's children, or the scene's roots.</summary>
        internal void Detach()
        {
            if (parent != null) parent.children.Remove(this);
            else Engine.Roots.Remove(gameObject);
        }

        /// <summary>A snapshot of the children, so destroying them inside the loop is safe.</summary>
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs to the first yield at once; an inactive object starts none, as in Unity.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // On an inactive object this stub starts nothing and says nothing, whereas Unity logs
            // an error. Here the method also returns nothing, where Unity's returns a Coroutine.
            if (gameObject.activeInHierarchy) Engine.StartRoutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine) => Engine.StopRoutine(routine);

        public static void print(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly long milliseconds;

        public WaitForSeconds(float seconds)
        {
            milliseconds = (long)Math.Round(seconds * 1000);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
