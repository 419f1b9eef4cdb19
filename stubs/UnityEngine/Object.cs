//stand-in for Unity: objects, their components and transform
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        //copies the object with its components; the copy joins the scene, the original stays as it is
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                copy.components.Add(component.CopyTo(copy));
            }
            return copy;
        }

        //the object leaves at the end of the frame
        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
        }

        public static T FindObjectOfType<T>()
        {
            return Engine.live.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public bool activeSelf { get; private set; } = true;

        //a new object joins the scene on the next frame
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.pending.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null, unlike Unity, which throws.
            return Engine.live.FirstOrDefault(o => o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        //no object here has children: the object itself is all there is to look at
        public T GetComponentInChildren<T>()
        {
            return GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            // A shallow copy: fields pointing at the original's components or lists keep pointing
            // there, unlike Unity, which remaps references inside the copied object and copies
            // serialized lists.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.routines = new List<MonoBehaviour.Routine>();
            }
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
    }
}
