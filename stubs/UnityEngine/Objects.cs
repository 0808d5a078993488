// Stand-in for the game engine (UnityEngine): objects, components and the script base class.
// It runs scripts the way the engine does (see Host.cs for the frame loop); it renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        /// <summary>
        /// Unity writes the full type name here, as in "Player (UnityEngine.GameObject)"; this stub
        /// uses the short name, giving "Player (GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object obj) { Host.Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }
        public static void DestroyObject(Object obj) { Host.Destroy(obj, 0); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.persistent = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Instantiate(original, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool persistent;
        // Prefabs (and what lies under them) are not in the scene: no lifecycle, not found.
        internal bool isPrefab;
        internal bool awakened;
        /// <summary>
        /// Tag and layer are plain fields here, so any tag string and any layer number are
        /// accepted; Unity throws for a tag that is not defined and rejects a layer outside 0 to
        /// 31.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool rectTransform)
        {
            this.name = name;
            Transform t = rectTransform ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            Host.Register(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool InScene => !isPrefab && !destroyed;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            Host.ActivationChanged(this, before);
        }

        internal T AddComponentInternal<T>() where T : Component => (T)AddComponent(typeof(T));
        internal Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform))
            {
                if (transform is RectTransform rt) return rt;
                var r = new RectTransform { gameObject = this };
                r.CopyFrom(transform);
                components[0] = r;
                return r;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component
        {
            T c = (T)AddComponent(typeof(T));
            if (c is MonoBehaviour mb && InScene && activeInHierarchy) Host.Wake(mb);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            // The object's own component is found even while it is inactive; children only when active.
            var c = GetComponent(typeof(T));
            if (c != null) return (T)(object)c;
            foreach (Transform child in transform.children)
                if (includeInactive || child.gameObject.activeInHierarchy)
                {
                    var r = child.gameObject.GetComponentInChildren<T>(includeInactive);
                    if (r != null) return r;
                }
            return default;
        }
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                    received |= Host.CallMessage(mb, methodName, value, value != null);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        // Active scene objects only, by name (or by a path of names).
        public static GameObject Find(string name)
        {
            // A name starting with "/" skips the path lookup and is matched as a plain name,
            // unlike Unity, which treats it as a path that starts at a root object.
            if (name.Contains("/") && !name.StartsWith("/"))
            {
                var byPath = Host.FindPath(name, false);
                if (byPath != null) return byPath;
            }
            return Host.AllSceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        /// <summary>
        /// A tag that is not defined gives null here, and an empty array in FindGameObjectsWithTag
        /// below, unlike Unity, which throws in both.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.AllSceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.AllSceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform => go.transform;
        public override string name { get { return go.name; } set { go.name = value; } }
        public bool CompareTag(string t) => go.tag == t;
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy)
                {
                    var c = t.gameObject.GetComponent(typeof(T));
                    if (c != null) return (T)(object)c;
                }
            return default;
        }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb) Host.EnabledChanged(mb);
            }
        }
        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
        internal void SetEnabledRaw(bool value) { isEnabled = value; }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal void CopyFrom(Transform t)
        {
            localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
            parentTransform = t.parentTransform;
            children.AddRange(t.children);
            foreach (var c in children) c.parentTransform = this;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(t)] = this;
            Host.Changed();
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        /// <summary>
        /// Built from position, rotation and the per-axis lossy scale rather than a full matrix, so
        /// it agrees with Unity only when no ancestor combines rotation with non-uniform scale.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            bool before = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            Host.Changed();
            // Only world position and rotation are kept, and localScale is left as it was, whereas
            // Unity also adjusts the local scale so the world scale stays the same.
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (newParent != null && newParent.gameObject.isPrefab != gameObject.isPrefab) Host.MarkPrefab(gameObject, newParent.gameObject.isPrefab);
            Host.ActivationChanged(gameObject, before);
        }
        public void SetAsFirstSibling() { if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Insert(0, this); Host.Changed(); } }
        public void SetAsLastSibling() { if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Add(this); Host.Changed(); } }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        /// <summary>
        /// Only direct children are matched, by exact name, unlike Unity's Transform.Find, which
        /// also follows paths such as "a/b" down through descendants.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // This is simply localPosition here; Unity measures anchoredPosition relative to the
            // anchors, which this stub does not model.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal float resumeAtScaled = -1, resumeAtRealtime = -1;
        internal Coroutine waitFor;
        internal int frame;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableCalled;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Starts the coroutine even when the object is inactive, unlike Unity, which logs an error
        /// and returns null.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            Host.Advance(co);
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
        public void StopAllCoroutines()
        {
            foreach (var co in coroutines) co.done = true;
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
    }
}
