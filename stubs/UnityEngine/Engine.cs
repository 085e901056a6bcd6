// Stand-in for the Unity engine: the objects, components and values that the scripts under src/ use,
// and the engine's loop (Awake, Start, Update, Invoke, scene loading), one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object counts as gone.
        public static implicit operator bool(Object exists) { return exists != null && !exists.destroyed; }

        /// <summary>
        /// Takes effect at once, so the object counts as gone straight away; Unity delays
        /// destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                go.components.ForEach(c => c.destroyed = true);
                go.children.ForEach(Destroy);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();
        public readonly List<GameObject> children = new List<GameObject>();
        public readonly GameObject parent;
        public readonly Transform transform;
        public bool activeSelf = true;
        internal bool kept;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            parent?.children.Add(this);
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Only sets the flag: no OnEnable or OnDisable calls, and the loop checks just this
        /// object's own flag, so children of an inactive object still update, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Searches inactive children too, whereas Unity by default skips inactive ones.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            return children.Select(c => c.GetComponentInChildren<T>()).Prepend(GetComponent<T>())
                .FirstOrDefault(found => found != null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta)
                return target;
            float f = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
        }
    }

    public class Sprite : Object { }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second, matching the loop's frame time; Unity measures each
        /// frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        // Recorded in place of ending the process; the engine's loop stops with it.
        public static bool quit;

        public static void Quit() { quit = true; }
    }

    // There is no audio device: a play is counted.
    public class AudioSource : Behaviour
    {
        public bool mute, isPlaying;
        public int plays;

        public void Play()
        {
            isPlaying = true;
            plays++;
        }
    }

    public class CanvasGroup : Behaviour
    {
        public bool interactable = true;
    }

    // The engine's loop. The host sets BuildScene, which makes the named scene's objects and fills their fields.
    public static class Engine
    {
        public static Action<string> BuildScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes =
            new List<(MonoBehaviour, string, double)>();
        internal static string sceneToLoad;
        static long frames;
        internal static double time => frames / 60.0;

        static IEnumerable<MonoBehaviour> Behaviours(bool running)
        {
            return objects.Where(o => !o.destroyed && (!running || o.activeSelf)).ToList()
                .SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(b => !running || b.enabled);
        }

        // Calls Awake once on each behaviour that has not had it: a scene's objects, or the host's own.
        public static void Awake()
        {
            foreach (var b in Behaviours(false).Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                b.Call("Awake");
            }
        }

        public static void Frame()
        {
            frames++;
            foreach (var b in Behaviours(true).Where(b => !b.started).ToList())
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in Behaviours(true).ToList())
                if (!b.destroyed)
                    b.Call("Update");
            foreach (var invoke in invokes.Where(i => i.due <= time + 1e-4).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.behaviour.destroyed)
                    invoke.behaviour.Call(invoke.method);
            }
            if (sceneToLoad != null)
            {
                foreach (var o in objects.Where(o => o.parent == null && !o.kept).ToList())
                    Object.Destroy(o);
                objects.RemoveAll(o => o.destroyed);
                invokes.RemoveAll(i => i.behaviour.destroyed);
                string scene = sceneToLoad;
                sceneToLoad = null;
                BuildScene(scene);
                Awake();
            }
        }

        // Lets that many seconds of game time pass, frame by frame, until the game quits.
        public static void Run(float seconds)
        {
            for (long end = frames + (long)Math.Round(seconds * 60); frames < end && !Application.quit;)
                Frame();
        }

        // A new game in the same process: every object goes, and time starts again.
        public static void Reset()
        {
            objects.ForEach(Object.Destroy);
            objects.Clear();
            invokes.Clear();
            sceneToLoad = null;
            frames = 0;
            Application.quit = false;
        }
    }
}
