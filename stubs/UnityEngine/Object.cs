// Stand-in for the Unity engine's object model (not the engine): objects, components, messages and
// their life cycle. Only what src/, the stubs and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        string objName = "";
        public virtual string name { get { return objName; } set { objName = value; } }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return id; }
        internal Object Clone() { var o = (Object)MemberwiseClone(); o.id = ++nextId; return o; }

        /// <summary>
        /// The rotation argument is ignored and the copy's angles are reset to zero, where Unity
        /// applies the given rotation. Only GameObject originals are handled here, while Unity also
        /// clones a component's GameObject and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Copy(original as GameObject);
            copy.transform.localPosition = position;
            copy.transform.eulerAngles = Vector3.zero;
            Engine.Activate(copy);
            return copy as T;
        }

        public static void Destroy(Object obj, float t = 0) { if (obj) Engine.destroys.Add((obj, Engine.time + t)); }
        /// <summary>
        /// A Component argument fails the cast here, where Unity applies the call to the
        /// component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).transform.root.gameObject.persistent = true; }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        internal Transform tr;
        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            tr = Add<Transform>();
            Engine.all.Add(this);
        }
        internal GameObject(bool copy) { }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        T Add<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component, new()
        {
            T c = Add<T>();
            if (activeInHierarchy) Engine.Activate(c);
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        /// <summary>
        /// Children are searched whatever their active state, where Unity by default returns only
        /// components on active GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T c = GetComponent<T>();
            for (int i = 0; c == null && i < transform.childCount; i++)
                c = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            return c;
        }
        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                found |= Engine.Send(mb, methodName, value);
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, live;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                if (gameObject.activeInHierarchy) { if (value) Engine.Activate(this); else Engine.Disable(this); }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.mb == this && i.method == methodName); }
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { mb = this, body = routine }); }
        public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.mb == this); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        Vector3 euler;

        /// <summary>
        /// World position is the parent's position plus the local offset, ignoring the parent's
        /// rotation and scale, which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT == null ? value : value - parentT.position; }
        }
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
            }
        }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public Vector3 eulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }
        static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
        /// <summary>
        /// right and up follow only the z angle, where Unity derives them from the full rotation.
        /// </summary>
        public Vector3 right { get { float z = euler.z * Mathf.Deg2Rad; return new Vector3((float)Math.Cos(z), (float)Math.Sin(z), 0); } }
        public Vector3 up { get { float z = euler.z * Mathf.Deg2Rad; return new Vector3(-(float)Math.Sin(z), (float)Math.Cos(z), 0); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform FindChild(string n) { return children.FirstOrDefault(c => c.name == n); }
        public void Rotate(float x, float y, float z) { eulerAngles = euler + new Vector3(x, y, z); }
        public void LookAt(Vector3 target)
        {
            Vector3 d = (target - position).normalized;
            eulerAngles = new Vector3(-(float)Math.Asin(d.y) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }
}
