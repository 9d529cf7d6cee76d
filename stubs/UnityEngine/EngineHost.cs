// Stand-in for Unity (not Unity's code): the player loop. The host (the example or a test)
// registers scene builders, loads a scene and steps frames; each frame runs in Unity's order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public float next;
            public float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static string pendingScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Takes an object and its children out of the scene: never started, updated or found.
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
            {
                Prefab(child.gameObject);
            }
            return prefab;
        }

        // Destroys every object of the scene and builds the named scene afresh.
        public static void Load(string name)
        {
            clear();
            SceneManager.loadedScene = name;
            scenes[name]();
        }

        // Empties the scene, the registered builders, time, input and PlayerPrefs.
        public static void Reset()
        {
            clear();
            scenes.Clear();
            SceneManager.loadedScene = null;
            Time.time = 0;
            Time.deltaTime = 0;
            Input.touches.Clear();
            Input.keys.Clear();
            EventSystem.current.pointersOverUI.Clear();
            PlayerPrefs.DeleteAll();
        }

        static void clear()
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            contacts.Clear();
            pendingScene = null;
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (Component c in liveComponents())
            {
                if (!c.started && c.gameObject.live)
                {
                    c.started = true;
                    call(c, "Start");
                }
            }
            touchTriggers();
            foreach (Component c in liveComponents())
            {
                if (c.started && c.gameObject.live)
                {
                    call(c, "Update");
                }
            }
            foreach (Invoke i in invokes.ToArray())
            {
                while (!i.target.gameObject.gone && Time.time >= i.next)
                {
                    call(i.target, i.method);
                    i.next += i.rate;
                }
            }
            invokes.RemoveAll(i => i.target.gameObject.gone);
            foreach (GameObject o in objects.Where(o => o.gone).ToArray())
            {
                o.destroyed = true;
                objects.Remove(o);
            }
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
        }

        static List<Component> liveComponents()
        {
            return objects.Where(o => o.live).SelectMany(o => o.components).ToList();
        }

        // Calls a private or public method found by name, as the engine does.
        static void call(Component c, string name, params object[] args)
        {
            if (!methods.TryGetValue((c.GetType(), name), out MethodInfo method))
            {
                method = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(c.GetType(), name)] = method;
            }
            method?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Where two boxes (size times localScale, centred on the position) begin to overlap,
        // OnTriggerEnter(the other collider) runs on both objects.
        static void touchTriggers()
        {
            // Unlike Unity, which sends trigger messages only when one side has a Rigidbody and a
            // collider is a trigger, every pair of live boxes is tested here, and OnTriggerStay
            // and OnTriggerExit are never sent.
            List<BoxCollider> boxes = liveComponents().OfType<BoxCollider>().ToList();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i];
                    BoxCollider b = boxes[j];
                    if (!overlap(a, b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!contacts.Contains((a, b)))
                    {
                        enter(a, b);
                        enter(b, a);
                    }
                }
            }
            contacts = now;
        }

        static void enter(BoxCollider self, BoxCollider other)
        {
            foreach (Component c in self.gameObject.components.ToArray())
            {
                if (self.gameObject.live && other.gameObject.live)
                {
                    call(c, "OnTriggerEnter", other);
                }
            }
        }

        /// <summary>
        /// The boxes stay aligned with the world axes and have no center offset, whereas a Unity
        /// BoxCollider turns with its object and can be shifted by its center.
        /// </summary>
        static bool overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 pa = a.transform.position;
            Vector3 pb = b.transform.position;
            Vector3 sa = a.size.scaled(a.transform.localScale);
            Vector3 sb = b.size.scaled(b.transform.localScale);
            return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
                && Math.Abs(pa.y - pb.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
                && Math.Abs(pa.z - pb.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene { get; internal set; }

        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            EngineHost.pendingScene = sceneName;
        }
    }
}
