// Stand-in for Unity's object model: Object, GameObject, Component, Transform, RectTransform,
// Behaviour and MonoBehaviour. Not Unity: just enough of its API for the scripts in src/ to run on
// the frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; } = "";

        static bool Alive(Object o) => o is not null && !o.destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => Alive(a) ? Alive(b) && ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        internal Object Clone() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original) => Engine.Copy(original);
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Copy(original);
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object obj) => Engine.Keep(obj);

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        internal bool kept;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.Register(this);
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Activated(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
                return transform as RectTransform ?? ((Transform)components[0]).BecomeRect();
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();

        public static GameObject Find(string name) => Engine.Find(name);

        /// <summary>Calls the method on every script of this object; Unity logs an error when none has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var script in GetComponents(typeof(MonoBehaviour)))
                received |= Engine.Call((MonoBehaviour)script, methodName, value is null ? null : new[] { value });
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        /// <summary>Called on a copy made by Instantiate, so that it owns its own state.</summary>
        internal virtual void AfterClone() { }

        public override string ToString() => GetType().Name;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain flag in this stub and setting it calls no OnEnable or OnDisable, which
        /// Unity invokes on a MonoBehaviour when enabled changes.
        /// </summary>
        public bool enabled { get; set; } = true;
        public override string ToString() => GetType().Name + (enabled ? "" : " (disabled)");
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public void CancelInvoke() => Engine.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(this);

        internal override void AfterClone() => awoken = started = false;
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        /// <summary>
        /// Stored as given and never wrapped, so Rotate can leave angles above 360 or below 0,
        /// while Unity reads eulerAngles back in the range 0 to 360.
        /// </summary>
        public Vector3 eulerAngles { get; set; }
        public Quaternion rotation { get => new Quaternion(eulerAngles); set => eulerAngles = value.eulerAngles; }
        /// <summary>
        /// Adds the angles component by component, unlike Unity, which composes the rotation as a
        /// quaternion about the object's local axes.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        /// <summary>Children do not follow a moving parent here; without worldPositionStays the
        /// position is taken as an offset from the new parent.</summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            parentTransform?.children.Remove(this);
            if (!worldPositionStays && newParent is not null) position = newParent.position + position;
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>Finds a child by name (an "a/b" path goes down level by level), inactive ones too.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == part)) is null) return null;
            return t;
        }

        public Transform FindChild(string n) => Find(n);

        internal RectTransform BecomeRect()
        {
            var rect = new RectTransform { position = position, localScale = localScale, eulerAngles = eulerAngles };
            rect.parentTransform = parentTransform;
            rect.children = children;
            if (parentTransform is not null) parentTransform.children[parentTransform.children.IndexOf(this)] = rect;
            foreach (var c in children) c.parentTransform = rect;
            rect.gameObject = gameObject;
            gameObject.components[0] = rect;
            return rect;
        }

        public override string ToString() => GetType().Name;
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
        public override string ToString() => "RectTransform size " + sizeDelta + " pivot " + pivot;
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
