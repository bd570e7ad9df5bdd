// Stand-in for the Unity engine (UnityEngine): the frame loop, scene loading, assets, saved
// settings, time and overlap queries. Engine, Resources.Store and Application.levelNames are the
// stand-in's own host part, driven by the example and the tests in the engine's place.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string pendingLevel;
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static List<KeyValuePair<float, Action>> later = new List<KeyValuePair<float, Action>>();

        // One frame: a pending level load, Start on new scripts, time, Update, then the Invoke
        // calls and delayed Destroys that are due.
        public static void Step(float seconds)
        {
            if (pendingLevel != null)
            {
                Application.loadedLevelName = pendingLevel;
                pendingLevel = null;
                int index = Array.IndexOf(Application.levelNames, Application.loadedLevelName);
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    Send(behaviour, "OnLevelWasLoaded", index);
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour && started.Add(behaviour))
                {
                    Send(behaviour, "Start", null);
                }
            }
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour)
                {
                    Send(behaviour, "Update", null);
                }
            }
            foreach (KeyValuePair<float, Action> item in later.ToArray())
            {
                if (item.Key <= Time.time)
                {
                    later.Remove(item);
                    item.Value();
                }
            }
        }

        // An empty scene and asset database, nothing pending, time zero. PlayerPrefs stay saved.
        public static void Reset()
        {
            objects.Clear();
            started.Clear();
            later.Clear();
            pendingLevel = null;
            Application.loadedLevelName = null;
            Resources.assets.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
        }

        internal static void Later(float seconds, Action action)
        {
            later.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects)
            {
                if (gameObject.activeInHierarchy)
                {
                    foreach (Component component in gameObject.components)
                    {
                        MonoBehaviour behaviour = component as MonoBehaviour;
                        if (behaviour != null && behaviour.enabled)
                        {
                            behaviours.Add(behaviour);
                        }
                    }
                }
            }
            return behaviours;
        }

        internal static void Awake(GameObject gameObject)
        {
            gameObject.SendMessage("Awake", null);
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Awake(child.gameObject);
            }
        }

        // Calls a script's method by name, private ones too, as the engine's messages do.
        internal static void Send(Component target, string methodName, object value)
        {
            MethodInfo method = target is MonoBehaviour ? target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            if (method != null)
            {
                object[] parameters = method.GetParameters().Length == 0 ? null : new object[] { value };
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, parameters, null);
            }
        }

        // Takes an object and its children out of the scene: destroyed, or kept as a prefab.
        internal static void Remove(GameObject gameObject, bool destroy)
        {
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Remove(child.gameObject, destroy);
            }
            if (destroy)
            {
                gameObject.destroyed = true;
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
        }
    }

    public static class Application
    {
        public static string[] levelNames = new string[0];
        public static string loadedLevelName;

        // The level is loaded on the next frame.
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            assets.TryGetValue(path, out asset);
            return asset;
        }

        // Nothing to free: the stand-in keeps every stored asset.
        public static void UnloadUnusedAssets()
        {
        }

        // A stored GameObject leaves the scene: it is a prefab.
        public static void Store(string path, Object asset)
        {
            assets[path] = asset;
            GameObject prefab = asset as GameObject;
            if (prefab != null)
            {
                Engine.Remove(prefab, false);
            }
        }
    }

    // Kept in memory only, for as long as the process runs.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Physics
    {
        // Enabled colliders of active objects whose position lies within the radius.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> hits = new List<Collider>();
            foreach (GameObject gameObject in Engine.objects)
            {
                Collider collider = gameObject.GetComponent<Collider>();
                if (collider != null && collider.enabled && gameObject.activeInHierarchy && (gameObject.transform.position - position).magnitude <= radius)
                {
                    hits.Add(collider);
                }
            }
            return hits.ToArray();
        }
    }
}
