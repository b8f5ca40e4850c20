// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and RectTransform, with the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Enum)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }
        internal virtual bool IsGone => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsGone, bNull = b is null || b.IsGone;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.IsGone;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsGone;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Clone(original, position, rotation);

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        /// <summary>
        /// This marks any object, child or not; Unity applies it only to root objects and warns for
        /// a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.objects)
            {
                if (!go.IsLive || !go.activeInHierarchy) continue;
                if (go is T t) return t;
                foreach (var c in go.comps)
                    if (c is T tc && !c.destroyed) return tc;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool activeSelfValue = true, dontDestroy, prefab, pendingDestroy;
        internal readonly int id;
        public Transform transform { get; internal set; }
        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            comps.Add(transform);
            id = Engine.Register(this);
        }

        internal bool IsPrefab => prefab || (transform.parent != null && transform.parent.gameObject.IsPrefab);
        internal bool IsLive => !destroyed && !IsPrefab;

        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active => activeInHierarchy;

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            Physics2D.Touch();
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            if (c is Transform t)
            {
                // A RectTransform takes over the object's transform, as Unity does.
                t.CopyFrom(transform);
                t.gameObject = this;
                comps[comps.IndexOf(transform)] = t;
                transform = t;
                return c;
            }
            c.gameObject = this;
            comps.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public bool CompareTag(string value) => tag == value;

        /// <summary>
        /// This matches the whole name only; Unity also reads a name containing '/' as a path down
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
            => Engine.objects.FirstOrDefault(go => go.IsLive && go.name == name && go.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
            => Engine.objects.FirstOrDefault(go => go.IsLive && go.tag == tag && go.activeInHierarchy);

        /// <summary>Host call: marks this object and its children as a prefab, never ticked, found or touched by physics.</summary>
        public void MarkPrefab() { prefab = true; Physics2D.Touch(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        internal override bool IsGone => destroyed || gameObject == null || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string value) => gameObject.CompareTag(value);
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                Physics2D.Touch();
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    Engine.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabledValue && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.ScheduleInvoke(this, methodName, time);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public static void print(object message) => Console.WriteLine(message);
    }

    public sealed class Coroutine { }

    public class Transform : Component, IEnumerable
    {
        Vector3 localPositionValue, localScaleValue = Vector3.one, localEuler;
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        internal void CopyFrom(Transform other)
        {
            localPositionValue = other.localPositionValue;
            localScaleValue = other.localScaleValue;
            localEuler = other.localEuler;
            parentValue = other.parentValue;
            children.AddRange(other.children);
            foreach (var child in children) child.parentValue = this;
            if (parentValue != null) parentValue.children[parentValue.children.IndexOf(other)] = this;
        }

        public Vector3 localPosition { get => localPositionValue; set { localPositionValue = value; Physics2D.Touch(); } }
        public Vector3 localScale { get => localScaleValue; set { localScaleValue = value; Physics2D.Touch(); } }
        public Vector3 lossyScale => parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue);

        public Vector3 position
        {
            // Only the parents' positions and scales are applied; Unity also turns the local
            // position by the parents' rotations, so under a rotated parent the world points
            // differ.
            get => parentValue == null ? localPositionValue : parentValue.position + Vector3.Scale(parentValue.lossyScale, localPositionValue);
            set
            {
                if (parentValue == null) { localPosition = value; return; }
                var s = parentValue.lossyScale;
                var d = value - parentValue.position;
                localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }
        static float Div(float a, float b) => b == 0 ? a : a / b;

        /// <summary>
        /// Parent and child angles are summed per axis, which matches Unity's quaternion product
        /// only for turns about one axis, such as z in 2D; the same holds for both Rotate
        /// overloads.
        /// </summary>
        Vector3 WorldEuler => parentValue == null ? localEuler : parentValue.WorldEuler + localEuler;
        public Quaternion localRotation { get => Quaternion.Euler(localEuler); set => localEuler = value.eulerAngles; }
        public Quaternion rotation
        {
            get => Quaternion.Euler(WorldEuler);
            set => localEuler = value.eulerAngles - (parentValue == null ? Vector3.zero : parentValue.WorldEuler);
        }
        public Vector3 localEulerAngles { get => Quaternion.Euler(localEuler).eulerAngles; set => localEuler = value; }

        public Vector3 up
        {
            get
            {
                float z = WorldEuler.z * Mathf.Deg2Rad;
                return new Vector3(-(float)Math.Sin(z), (float)Math.Cos(z), 0);
            }
        }

        public void Rotate(Vector3 eulers) => localEuler += eulers;
        public void Rotate(Vector3 axis, float angle) => localEuler += axis.normalized * angle;

        public Transform parent { get => parentValue; set => SetParent(value); }
        public int childCount => children.Count;

        /// <summary>
        /// This keeps only the world position; Unity's one-argument SetParent also keeps world
        /// rotation and scale.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            var world = position;
            SetParentRaw(newParent);
            position = world;
        }

        internal void SetParentRaw(Transform newParent)
        {
            parentValue?.children.Remove(this);
            parentValue = newParent;
            newParent?.children.Add(this);
            Physics2D.Touch();
        }

        /// <summary>
        /// This walks a copy of the children, so reparenting inside the loop skips none; Unity's
        /// enumerator reads the live child list by index.
        /// </summary>
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform { }
}
