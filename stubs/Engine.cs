// Stand-in for the Unity player (not Unity's code): the scenes, the frame loop with Start, Update and
// coroutines, the input of one frame, and the engine's static helpers that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the Unity player does: the host registers scenes, loads one and runs frames.</summary>
    public static class Engine
    {
        public const float frameTime = 0.05f;
        public static string scene;
        public static List<Transform> roots = new List<Transform>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static float time;
        internal static string pending;

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>Replaces the loaded scene by a new build of the one registered under that name.</summary>
        public static void Load(string name)
        {
            foreach (Transform root in roots.ToList()) Object.Destroy(root.gameObject);
            pending = null;
            coroutines.Clear();
            operations.Clear();
            scene = name;
            scenes[name]();
        }

        /// <summary>An object outside the scene: not found, not updated, only copied by Instantiate.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            GameObject prefab = new GameObject(name, components);
            roots.Remove(prefab.transform);
            return prefab;
        }

        internal static IEnumerable<GameObject> Active() =>
            roots.ToList().Where(root => root.gameObject.activeSelf).SelectMany(root => root.gameObject.Tree(false));

        /// <summary>One frame: a pending scene load, Start once on new behaviours, Update, then coroutines and loads.</summary>
        public static void Frame(Collider hit = null, bool mouseDown = false, KeyCode key = KeyCode.None)
        {
            if (pending != null) Load(pending);
            Physics.target = hit;
            Input.mouseDown = mouseDown;
            Input.key = key;
            List<MonoBehaviour> behaviours = Active().SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.gameObject.destroyed)) Call(behaviour, "Update");
            time += frameTime;
            foreach (Coroutine coroutine in coroutines.ToList()) Step(coroutine);
            foreach (AsyncOperation operation in operations.ToList())
            {
                if (operation.progress >= 0.9f)
                {
                    operation.isDone = true;
                    pending = operation.sceneName;
                    operations.Remove(operation);
                }
                else operation.progress = Math.Min(0.9f, operation.progress + 0.1f);
            }
            Physics.target = null;
            Input.mouseDown = false;
            Input.key = KeyCode.None;
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            try
            {
                behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException exception)
            {
                throw exception.InnerException;
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine, until = time };
            coroutines.Add(coroutine);
            Step(coroutine);
        }

        /// <summary>Runs a coroutine to its next yield once its wait is over; one of a destroyed object stops.</summary>
        static void Step(Coroutine coroutine)
        {
            if (time < coroutine.until - 0.001f) return;
            if (coroutine.owner.gameObject.destroyed || !coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.until = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static AsyncOperation LoadAsync(string name)
        {
            AsyncOperation operation = new AsyncOperation { sceneName = name };
            operations.Add(operation);
            return operation;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float until;
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        internal string sceneName;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Application
    {
        /// <summary>Loads the scene over the next frames; progress stops at 0.9 until it is done.</summary>
        public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadAsync(name);
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static KeyCode key;
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetKeyDown(KeyCode keyCode) => key == keyCode;
    }

    public static class Physics
    {
        /// <summary>The collider under the mouse in this frame, as the host points at it.</summary>
        internal static Collider target;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { collider = target };
            return target != null;
        }
    }

    public static class Resources
    {
        /// <summary>An asset when Resources/path.png lies beside the program, else null.</summary>
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = Path.GetFileName(path) } : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is replaced at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
