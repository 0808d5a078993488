// Stand-in for the game engine (UnityEngine): Instantiate. The whole hierarchy is cloned; each
// component gets the original's serialized fields, and every reference that pointed inside the
// original hierarchy points to the matching object of the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            copy.transform.localScale = source.transform.lossyScale;
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            Host.WakeTree(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform) { tag = source.tag, layer = source.layer };
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (parent != null) SceneLoader.Attach(go.transform, parent);
            foreach (var c in source.components.Skip(1))
            {
                var nc = go.AddComponent(c.GetType());
                map[c] = nc;
            }
            foreach (Transform child in source.transform.children.ToList())
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                if (t == typeof(MonoBehaviour) || t == typeof(Behaviour)) continue;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (engine || f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) yield return f;
                }
            }
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).SetEnabledRaw(b.enabled);
            // UnityEvent fields are not copied here, so the clone keeps whatever listeners its own
            // constructor gave it; Unity copies a UnityEvent's persistent listeners to the clone.
            foreach (var f in SerializedFields(from.GetType()))
                if (!typeof(Events.UnityEvent).IsAssignableFrom(f.FieldType))
                    f.SetValue(to, Map(f.GetValue(from), map));
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return value;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Map(a.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var e in list) nl.Add(Map(e, map));
                    return nl;
            }
            Type type = value.GetType();
            // Only serializable classes with no namespace get their own copy here. An object of a
            // serializable class inside a namespace stays shared between the original and the
            // clone, whereas Unity gives the clone a separate copy of each serialized
            // [Serializable] class field.
            if (type.IsClass && type.IsSerializable && type.Namespace == null)
            {
                object copy = Activator.CreateInstance(type, true);
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly) f.SetValue(copy, Map(f.GetValue(value), map));
                return copy;
            }
            return value;
        }
    }
}
