//stand-in for Unity: the engine's frame loop and scenes, driven by the host; not a Unity class
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        //the host's scene builders, by name
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> pending = new List<GameObject>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static IEnumerable<GameObject> live => objects.Where(o => o.activeSelf && !o.destroyed);

        //an asset, as a prefab: Instantiate copies it, and it never runs in the scene itself
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            pending.Remove(prefab);
            return prefab;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            objects.AddRange(pending);
            pending.Clear();
            foreach (Rigidbody2D body in Components<Rigidbody2D>())
            {
                // Bodies move by velocity alone and pass through each other, unlike Unity, whose
                // physics keeps solid colliders apart.
                body.transform.position.x += body.velocity.x * deltaTime;
                body.transform.position.y += body.velocity.y * deltaTime;
            }
            Contacts();
            // Awake runs on an object's first live frame, unlike Unity, which calls it as soon as
            // the component is added or the object instantiated.
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => b.awoken && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => b.started))
            {
                Call(behaviour, "Update");
            }
            Components<MonoBehaviour>().ForEach(b => b.RunCoroutines());
            objects.RemoveAll(o => o.destroyed);
            Input.pressed.Clear();
        }

        //a body's collider first touching another: OnTriggerEnter2D on both objects
        private static void Contacts()
        {
            List<Collider2D> colliders = Components<Collider2D>();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    bool body = a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null;
                    // Any overlap with a body reports, unlike Unity, which needs one of the pair
                    // to be a trigger collider.
                    if (body && Vector2.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius
                        && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Send(a.gameObject, b);
                        Send(b.gameObject, a);
                    }
                }
            }
            touching = now;
        }

        private static void Send(GameObject target, Collider2D other)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, "OnTriggerEnter2D", other);
            }
        }

        private static List<T> Components<T>()
        {
            return live.SelectMany(o => o.components.OfType<T>()).ToList();
        }

        //the scripts' messages are private: called by name, as Unity does
        private static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
