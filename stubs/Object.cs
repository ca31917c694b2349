// Stand-in for the Unity engine: objects, components and the messages between them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        int id = ++lastId;
        internal bool destroyed;
        public string name;

        public int GetInstanceID() { return id; }

        // A destroyed object equals null and is false, as in Unity.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? b && ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        internal virtual Object copy()
        {
            Object o = (Object)MemberwiseClone();
            o.id = ++lastId;
            return o;
        }

        public static void Destroy(Object o) { World.destroys.Add(o); }

        public static void DontDestroyOnLoad(GameObject go) { go.kept = true; }

        public static GameObject Instantiate(GameObject original)
        {
            List<Component> added = new List<Component>();
            GameObject go = clone(original, null, added);
            go.name = original.name + "(Clone)";
            added.ForEach(World.added);
            return go;
        }

        static GameObject clone(GameObject o, Transform parent, List<Component> added)
        {
            GameObject go = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
            go.transform.localPosition = o.transform.localPosition;
            go.transform.parent = parent;
            foreach (Component c in o.components)
            {
                Component k = (Component)c.copy();
                k.gameObject = go;
                go.components.Add(k);
                added.Add(k);
            }
            foreach (Transform t in o.transform.children) clone(t.gameObject, go.transform, added);
            return go;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            // The type is tested against the GameObjects themselves, so a component type gives an
            // empty array; Unity returns that type's components.
            return World.objects.Where(g => g.activeInHierarchy && type.IsInstanceOfType(g)).ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept, prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            World.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            World.added(c);
            return c;
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            require(receive(methodName, value), methodName, options);
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            require(broadcast(methodName, value), methodName, options);
        }

        bool broadcast(string methodName, object value)
        {
            bool found = receive(methodName, value);
            foreach (Transform t in transform.children.ToArray()) found |= t.gameObject.broadcast(methodName, value);
            return found;
        }

        static void require(bool found, string methodName, SendMessageOptions options)
        {
            if (!found && options == SendMessageOptions.RequireReceiver) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        // Calls the method of that name on every component; a value is converted to its parameter's type.
        bool receive(string methodName, object value)
        {
            if (prefab || !activeInHierarchy) return false;
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(x => x.Name == methodName && x.GetParameters().Length < 2)
                    .OrderBy(x => x.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
                if (m == null) continue;
                found = true;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) { World.invoke(c, m); continue; }
                Type type = ps[0].ParameterType;
                // Unity needs an argument of the parameter's own type, but here a string such as
                // "2" becomes 2f for a float parameter, which is what lets Player's send pass
                // words.
                object arg = value == null ? (ps[0].HasDefaultValue ? ps[0].DefaultValue : null)
                    : value is IConvertible && !type.IsInstanceOfType(value) ? Convert.ChangeType(value, type, CultureInfo.InvariantCulture) : value;
                World.invoke(c, m, arg);
            }
            return found;
        }

        public static GameObject Find(string name)
        {
            // Only whole names match, unlike Unity, which also takes a path with '/'; Player.find
            // splits the path itself for this reason.
            return World.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, value, options);
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.BroadcastMessage(methodName, value, options);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
                parentTransform = value;
                if (!ReferenceEquals(value, null)) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            // The local positions are summed, with no rotation or scale as in Unity.
            get { return parent ? parent.position + localPosition : localPosition; }
            set { localPosition = parent ? value - parent.position : value; }
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string name in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == name);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { World.start(this, routine); }

        public void StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            World.start(this, (IEnumerator)m.Invoke(this, args), methodName);
        }

        public void StopCoroutine(string methodName) { World.routines.RemoveAll(r => r.owner == this && r.name == methodName); }

        public void StopAllCoroutines() { World.routines.RemoveAll(r => r.owner == this); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : Attribute { }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
