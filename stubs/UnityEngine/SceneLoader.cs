// Stand-in for the game engine (UnityEngine): builds a scene from its scene data file
// (Scenes/<name>.json beside the assembly). The format: objects and prefabs,
// each with name, tag, layer, active, pos, rot, scale, components (type + field values) and
// children. References are "@scene/path", "#prefab/path" or "~own/path"; Sprites and AudioClips
// are names. Widget fields the data leaves out are filled with blank child objects named
// "<owner>/<field>".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class SceneLoader
    {
        public static readonly string[] SceneNames = { "Title", "Game" };

        static readonly Type[] blankTypes = {
            typeof(GameObject), typeof(Transform), typeof(RectTransform), typeof(UI.Text), typeof(UI.Image), typeof(UI.Button),
            typeof(SpriteRenderer), typeof(Animator), typeof(ParticleSystem), typeof(AudioSource), typeof(Rigidbody2D),
            typeof(Collider2D), typeof(Sprite), typeof(AudioClip) };

        static Dictionary<string, Type> componentTypes;
        static List<GameObject> sceneRoots, prefabRoots;
        static Dictionary<string, Object> assets;

        public static string SceneFile(int index)
        {
            return Path.Combine(AppContext.BaseDirectory, "Scenes", SceneNames[index] + ".json");
        }

        internal static void Load(int index)
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(SceneFile(index)));
            componentTypes ??= typeof(SceneLoader).Assembly.GetTypes()
                .Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
                .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.OrderBy(t => t.Namespace == null ? 0 : 1).First());
            sceneRoots = new List<GameObject>(); prefabRoots = new List<GameObject>();
            assets = new Dictionary<string, Object>();
            blankAll.Clear();
            var pending = new List<(Component c, JsonElement data)>();
            Host.loading = true;
            try
            {
                if (doc.RootElement.TryGetProperty("prefabs", out var prefabs))
                    foreach (var p in prefabs.EnumerateArray()) prefabRoots.Add(Create(p, null, true, pending));
                if (doc.RootElement.TryGetProperty("objects", out var objs))
                    foreach (var o in objs.EnumerateArray()) sceneRoots.Add(Create(o, null, false, pending));
                foreach (var (c, data) in pending) SetFields(c, data);
            }
            finally { Host.loading = false; }
            foreach (var root in sceneRoots) Host.WakeTree(root);
        }

        internal static void Attach(Transform child, Transform parent)
        {
            child.parentTransform = parent;
            parent.children.Add(child);
            Host.Changed();
        }

        static GameObject Create(JsonElement e, Transform parent, bool prefab, List<(Component, JsonElement)> pending)
        {
            var go = new GameObject(e.GetProperty("name").GetString());
            go.isPrefab = prefab;
            if (e.TryGetProperty("tag", out var tag)) go.tag = tag.GetString();
            if (e.TryGetProperty("layer", out var layer)) go.layer = layer.GetInt32();
            if (e.TryGetProperty("active", out var active)) go.active = active.GetBoolean();
            if (parent != null) Attach(go.transform, parent);
            if (e.TryGetProperty("components", out var comps))
                foreach (var ce in comps.EnumerateArray())
                {
                    string typeName = ce.GetProperty("type").GetString();
                    if (!componentTypes.TryGetValue(typeName, out var type)) throw new InvalidDataException("scene data: no component type " + typeName);
                    var c = go.AddComponent(type);
                    pending.Add((c, ce));
                }
            if (e.TryGetProperty("pos", out var pos)) go.transform.localPosition = ToVector3(pos);
            if (e.TryGetProperty("rot", out var rot)) go.transform.localRotation = Quaternion.Euler(0, 0, rot.GetSingle());
            if (e.TryGetProperty("scale", out var scale)) go.transform.localScale = ToVector3(scale);
            if (e.TryGetProperty("children", out var children))
                foreach (var ch in children.EnumerateArray()) Create(ch, go.transform, prefab, pending);
            return go;
        }

        static void SetFields(Component c, JsonElement data)
        {
            var given = new HashSet<string>();
            foreach (var prop in data.EnumerateObject())
            {
                if (prop.Name == "type") continue;
                if (prop.Name == "enabled" && c is Behaviour b) { b.SetEnabledRaw(prop.Value.GetBoolean()); continue; }
                given.Add(prop.Name);
                SetMember(c, c.GetType(), prop.Name, prop.Value, c.gameObject);
            }
            if (c.GetType().Namespace == null) Fill(c, c.gameObject, "", given);
        }

        static void SetMember(object target, Type type, string name, JsonElement value, GameObject owner)
        {
            // Any instance field of that name is set, public or private and whether serialized or
            // not, with a public writable property as the fallback; Unity's own serializer fills
            // only public or SerializeField fields and never properties.
            var f = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            for (Type t = type; f == null && t != null; t = t.BaseType)
                f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null) { f.SetValue(target, Convert(value, f.FieldType, owner, name)); return; }
            var p = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            if (p == null || !p.CanWrite) throw new InvalidDataException("scene data: " + type.Name + " has no field " + name);
            p.SetValue(target, Convert(value, p.PropertyType, owner, name));
        }

        static object Convert(JsonElement v, Type type, GameObject owner, string field)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (type == typeof(string)) return v.GetString();
            if (type == typeof(bool)) return v.GetBoolean();
            if (type == typeof(int)) return v.GetInt32();
            if (type == typeof(long)) return v.GetInt64();
            if (type == typeof(float)) return v.GetSingle();
            if (type == typeof(double)) return v.GetDouble();
            if (type == typeof(byte)) return v.GetByte();
            if (type.IsEnum) return Enum.Parse(type, v.GetString());
            if (type == typeof(Lanvabex.Money))
                return v.ValueKind == JsonValueKind.String ? (Lanvabex.Money)v.GetString() : (Lanvabex.Money)v.GetDouble();
            if (type == typeof(Vector3)) return ToVector3(v);
            if (type == typeof(Vector2)) return (Vector2)ToVector3(v);
            if (type == typeof(LayerMask)) return (LayerMask)v.GetInt32();
            if (type == typeof(Color)) { var a = v.EnumerateArray().Select(x => x.GetSingle()).ToArray(); return new Color(a[0], a[1], a[2], a.Length > 3 ? a[3] : 1); }
            if (type == typeof(Color32)) { var a = v.EnumerateArray().Select(x => x.GetByte()).ToArray(); return new Color32(a[0], a[1], a[2], a.Length > 3 ? a[3] : (byte)255); }
            if (type == typeof(Sprite) || type == typeof(AudioClip)) return Asset(type, v.GetString());
            if (typeof(Object).IsAssignableFrom(type)) return Reference(v.GetString(), type, owner);
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                if (v.ValueKind == JsonValueKind.Number) { var blanks = Array.CreateInstance(et, v.GetInt32()); blankAll.Add(blanks); return blanks; }
                var items = v.EnumerateArray().ToList();
                var arr = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(Convert(items[i], et, owner, field + "[" + i + "]"), i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                Type et = type.GetGenericArguments()[0];
                foreach (var item in v.EnumerateArray()) list.Add(Convert(item, et, owner, field));
                return list;
            }
            if (type.IsClass && type.IsSerializable)
            {
                object o = Activator.CreateInstance(type, true);
                var given = new HashSet<string>();
                foreach (var prop in v.EnumerateObject()) { given.Add(prop.Name); SetMember(o, type, prop.Name, prop.Value, owner); }
                Fill(o, owner, field + ".", given);
                return o;
            }
            throw new InvalidDataException("scene data: can't read " + field + " as " + type.Name);
        }

        static Vector3 ToVector3(JsonElement v)
        {
            var a = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
            return new Vector3(a[0], a[1], a.Length > 2 ? a[2] : 0);
        }

        static Object Asset(Type type, string name)
        {
            string key = type.Name + ":" + name;
            if (!assets.TryGetValue(key, out var a))
                assets[key] = a = type == typeof(Sprite) ? new Sprite(name) : (Object)new AudioClip(name);
            return a;
        }

        static Object Reference(string r, Type type, GameObject owner)
        {
            GameObject go;
            if (r.StartsWith("~")) go = Walk(owner.transform, r.Substring(1).TrimStart('/'));
            else if (r.StartsWith("@")) go = FindIn(sceneRoots.Concat(Host.objects.Where(g => g.persistent && g.transform.parent == null)), r.Substring(1));
            else if (r.StartsWith("#")) go = FindIn(prefabRoots, r.Substring(1));
            else throw new InvalidDataException("scene data: bad reference " + r);
            if (go == null) throw new InvalidDataException("scene data: no object " + r);
            if (type == typeof(GameObject) || type == typeof(Object)) return go;
            var c = go.GetComponent(type);
            if (c == null) throw new InvalidDataException("scene data: " + r + " has no " + type.Name);
            return c;
        }

        static GameObject FindIn(IEnumerable<GameObject> roots, string path)
        {
            string[] parts = path.Split('/');
            foreach (var root in roots.Where(g => g.name == parts[0]))
            {
                var found = Walk(root.transform, string.Join("/", parts.Skip(1)));
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Walk(Transform from, string path)
        {
            if (path.Length > 0)
                foreach (var part in path.Split('/'))
                {
                    from = from.Find(part);
                    if (from == null) return null;
                }
            return from.gameObject;
        }

        // Widgets the data left out: blank child objects holding the field's type. Serializable
        // classes and arrays left out are created, as the engine never leaves them null.
        static void Fill(object target, GameObject owner, string prefix, HashSet<string> given)
        {
            foreach (var f in Cloner.SerializedFields(target.GetType()))
            {
                if (given.Contains(f.Name) && !f.FieldType.IsArray) continue;
                object value = f.GetValue(target);
                Type type = f.FieldType;
                string label = prefix + f.Name;
                if (type.IsArray)
                {
                    Type et = type.GetElementType();
                    if (value == null) f.SetValue(target, value = Array.CreateInstance(et, 0));
                    var arr = (Array)value;
                    for (int i = 0; i < arr.Length; i++)
                    {
                        object item = arr.GetValue(i);
                        if (item == null && given.Contains(f.Name) && !blankAll.Contains(arr)) continue;
                        arr.SetValue(FillValue(item, et, owner, label + "[" + i + "]"), i);
                    }
                }
                else if (!given.Contains(f.Name)) f.SetValue(target, FillValue(value, type, owner, label));
            }
        }

        static readonly HashSet<object> blankAll = new HashSet<object>(ReferenceEqualityComparer.Instance);

        static object FillValue(object value, Type type, GameObject owner, string label)
        {
            if (type.IsClass && type.IsSerializable && type.Namespace == null && type != typeof(string) && !typeof(Object).IsAssignableFrom(type))
            {
                if (value == null) { value = Activator.CreateInstance(type, true); Fill(value, owner, label + ".", new HashSet<string>()); }
                return value;
            }
            if (value != null && !(value is Object o && o == null) || !blankTypes.Contains(type)) return value;
            string name = owner.name + "/" + label;
            if (type == typeof(Sprite) || type == typeof(AudioClip)) return Asset(type, name);
            var blank = new GameObject(name, type == typeof(RectTransform)) { isPrefab = owner.isPrefab };
            Attach(blank.transform, owner.transform);
            if (type == typeof(GameObject)) return blank;
            if (type == typeof(Transform) || type == typeof(RectTransform)) return blank.transform;
            return blank.AddComponent(type);
        }
    }
}
