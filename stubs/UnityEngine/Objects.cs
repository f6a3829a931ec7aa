// A stand-in for the Unity engine: objects, components and transforms, as plain as the scripts allow.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool dead, doomed;

        internal virtual bool Gone => dead;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Clone((GameObject)original, position, rotation);

        /// <summary>The object goes at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component c) obj = c.gameObject;
            // Passing a component dooms its whole GameObject, whereas Unity's Destroy on a
            // component removes only that component.
            if (!(obj is null)) obj.doomed = true;
        }

        public static bool operator ==(Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o is null || o.Gone);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        /// <summary>The host's part; AddComponent&lt;RectTransform&gt;() makes a UI object.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            return c;
        }

        /// <summary>
        /// No OnEnable or OnDisable message is sent here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        internal override bool Gone => gameObject is null || gameObject.dead;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(string type) => gameObject.GetComponent(type);

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public void StartCoroutine(string methodName) =>
            Engine.Run(this, (IEnumerator)GetType().GetMethod(methodName, Engine.Flags).Invoke(this, null));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;

        /// <summary>
        /// The parent is only stored, and the child doesn't move with it, unlike Unity.
        /// </summary>
        public void SetParent(Transform parent) => this.parent = parent;

        public void Rotate(float x, float y, float z) => rotation = Quaternion.Multiply(rotation, Quaternion.Euler(x, y, z));
    }

    public class RectTransform : Transform { }
}
