// Stand-in for the engine's asset loading and serialization (not the real engine): UnityEngine.Resources
// (Load / LoadAll / UnloadAsset over JSON files under EngineHost.ResourcesRoot, in the format of the shared contract),
// the prefab builder with its fill rule, and the cloning behind Object.Instantiate. Which fields count as serialized
// follows the engine's rule: public or [SerializeField], not [NonSerialized] / static / readonly, of a serializable type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<(Type, string), Object> placeholders = new Dictionary<(Type, string), Object>();

        /// <summary>The asset at path (a prefab's component when T is a component type), or null.</summary>
        public static T Load<T>(string path) where T : Object => AsT<T>(LoadPath(path));

        static T AsT<T>(Object o) where T : Object =>
            o is GameObject go && typeof(Component).IsAssignableFrom(typeof(T)) ? go.GetComponent(typeof(T)) as T : o as T;

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var dir = FindPath(Norm(path), false);
            if (dir == null) return new T[0];
            var root = Path.GetFullPath(EngineHost.ResourcesRoot);
            return Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => LoadPath(Path.ChangeExtension(Path.GetRelativePath(root, f), null)))
                .Select(AsT<T>).Where(x => x != null).ToArray();
        }

        /// <summary>
        /// Any cached object is dropped here, prefabs included, so the next Load of its path builds
        /// a new one; Unity refuses GameObjects and components in UnloadAsset and logs an error
        /// instead.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var k in cache.Where(p => ReferenceEquals(p.Value, assetToUnload)).Select(p => p.Key).ToList()) cache.Remove(k);
        }

        internal static void Clear() { cache.Clear(); placeholders.Clear(); }

        static string Norm(string path) => (path ?? "").Replace('\\', '/').Trim('/');

        internal static Object LoadPath(string path)
        {
            var key = Norm(path);
            if (cache.TryGetValue(key, out var o)) return o;
            var file = FindPath(key + ".json", true);
            if (file == null) return null;
            JObject json;
            try { json = JObject.Parse(File.ReadAllText(file)); }
            catch (Exception e) { Console.Error.WriteLine("Resources: cannot read " + file + ": " + e.Message); return null; }
            return AssetBuilder.BuildAsset(json, Path.GetFileNameWithoutExtension(file), a => cache[key] = a);
        }

        // The file or folder under ResourcesRoot, matching each segment case-insensitively when there is no exact match.
        static string FindPath(string rel, bool file)
        {
            var root = EngineHost.ResourcesRoot;
            if (root == null || !Directory.Exists(root)) return null;
            var exact = Path.Combine(root, rel);
            if (file ? File.Exists(exact) : Directory.Exists(exact)) return exact;
            var cur = root;
            var segs = rel.Split('/', StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < segs.Length; i++)
            {
                bool last = i == segs.Length - 1;
                var entries = last && file ? Directory.GetFiles(cur) : Directory.GetDirectories(cur);
                cur = entries.FirstOrDefault(e => string.Equals(Path.GetFileName(e), segs[i], StringComparison.OrdinalIgnoreCase));
                if (cur == null) return null;
            }
            return segs.Length == 0 ? (file ? null : root) : cur;
        }

        /// <summary>A blank art asset of that type with that name (one per type and name).</summary>
        internal static Object Placeholder(Type t, string name)
        {
            if (t == typeof(Texture) || t == typeof(Object)) t = typeof(Texture2D);
            if (placeholders.TryGetValue((t, name), out var o)) return o;
            o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            if (o is Sprite s) s._texture = (Texture2D)Placeholder(typeof(Texture2D), name);
            return placeholders[(t, name)] = o;
        }
    }

    /// <summary>The engine's serialization rules, shared by the asset builder and Instantiate.</summary>
    static class Serial
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        internal static bool IsEngine(Type t) => t.Assembly == typeof(Object).Assembly;
        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        internal static Type ElementType(Type t) => t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
        internal static bool IsSceneRefType(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

        internal static bool IsPlainSerializable(Type t) =>
            !t.IsPrimitive && !t.IsEnum && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
            && !t.IsAbstract && !t.IsInterface && !t.IsArray && !t.ContainsGenericParameters
            && t.Assembly != typeof(object).Assembly && (t.IsSerializable || IsEngine(t));

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t)) return true;
            if (t.IsArray || IsList(t))
            {
                if (t.IsArray && t.GetArrayRank() != 1) return false;
                var e = ElementType(t);
                return !e.IsArray && !IsList(e) && IsSerializableType(e);
            }
            return IsPlainSerializable(t);
        }

        /// <summary>Engine-declared fields: all but [NonSerialized]. Project fields: the engine's serialized ones.</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out var r)) return r;
                var list = new List<FieldInfo>();
                for (var b = type; b != null && b != typeof(object); b = b.BaseType)
                    foreach (var f in b.GetFields(Declared))
                    {
                        if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
                        if (IsEngine(b) || ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializableType(f.FieldType)))
                            list.Add(f);
                    }
                return fieldCache[type] = list.ToArray();
            }
        }

        internal static object New(Type t) =>
            t.IsValueType || t.GetConstructor(Declared & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);

        /// <summary>A full type name from any loaded assembly ('+' or '.' for nesting); a short name when unique.</summary>
        internal static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            lock (typeCache)
            {
                if (typeCache.TryGetValue(name, out var t)) return t;
                var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
                {
                    try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); }
                }).ToList();
                t = all.FirstOrDefault(x => x.FullName == name || x.FullName?.Replace('+', '.') == name);
                if (t == null)
                {
                    var shorts = all.Where(x => x.Name == name && !x.IsNested || x.FullName?.Replace('+', '.').EndsWith("." + name) == true).Distinct().ToList();
                    if (shorts.Count == 1) t = shorts[0];
                }
                if (t != null) typeCache[name] = t;
                return t;
            }
        }
    }

    /// <summary>Builds assets and prefabs from the JSON format of the shared contract.</summary>
    static class AssetBuilder
    {
        class Ctx
        {
            public GameObject root;
            public readonly List<Action> deferred = new List<Action>();
            public readonly List<(object target, GameObject owner, HashSet<string> set, List<Type> path)> toFill =
                new List<(object, GameObject, HashSet<string>, List<Type>)>();
        }

        static void Warn(string s) => Console.Error.WriteLine("Resources: " + s);

        static bool IsGameObjectSpec(JObject j) =>
            j["components"] != null || j["children"] != null || (string)j["type"] == "UnityEngine.GameObject" || (j["type"] == null && j["fields"] == null);

        internal static Object BuildAsset(JObject json, string name, Action<Object> register)
        {
            var type = Serial.FindType((string)json["type"]);
            if (type != null && typeof(Component).IsAssignableFrom(type))   // a prefab holding that one component
                json = new JObject { ["name"] = name, ["components"] = new JArray(new JObject { ["type"] = json["type"], ["fields"] = json["fields"] }) };
            if (IsGameObjectSpec(json)) { var go = BuildPrefab(json, name); register(go); return go; }
            if (type == null || !typeof(Object).IsAssignableFrom(type)) { Warn("unknown asset type " + json["type"] + " in " + name); return null; }
            var obj = (Object)Activator.CreateInstance(type, true);
            obj.name = name;
            register(obj);
            var ctx = new Ctx();
            SetFields(obj, json["fields"] as JObject, null, ctx, new List<Type> { type });
            Finish(ctx);
            return obj;
        }

        internal static GameObject BuildPrefab(JObject spec, string defaultName)
        {
            var ctx = new Ctx();
            var go = BuildGameObject(spec, null, ctx, defaultName);
            ctx.root = go;
            Finish(ctx);
            return go;
        }

        static void Finish(Ctx ctx)
        {
            for (int i = 0; i < ctx.toFill.Count; i++) Fill(ctx.toFill[i].target, ctx.toFill[i].owner, ctx.toFill[i].set, ctx.toFill[i].path);
            foreach (var d in ctx.deferred) d();
        }

        static void Attach(GameObject child, GameObject parent)
        {
            child.transform._parent = parent.transform;
            parent.transform.children.Add(child.transform);
        }

        static GameObject BuildGameObject(JObject spec, GameObject parent, Ctx ctx, string defaultName)
        {
            var go = new GameObject((string)spec["name"] ?? defaultName ?? "GameObject", false);
            go._activeSelf = spec["active"]?.Value<bool>() ?? true;
            if (parent != null) Attach(go, parent);
            var comps = new List<(Component, JObject)>();
            foreach (var cs in (spec["components"] as JArray ?? new JArray()).OfType<JObject>())
            {
                var t = Serial.FindType((string)cs["type"]);
                if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract) { Warn("cannot add component " + cs["type"] + " to " + go.name); continue; }
                comps.Add((go.AddComponent(t), cs["fields"] as JObject));
            }
            foreach (var child in (spec["children"] as JArray ?? new JArray()).OfType<JObject>()) BuildGameObject(child, go, ctx, null);
            foreach (var (c, f) in comps) SetFields(c, f, go, ctx, new List<Type> { c.GetType() });
            return go;
        }

        static MemberInfo FindMember(Type t, string name)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var b = t; b != null; b = b.BaseType)
            {
                var f = b.GetField(name, all | BindingFlags.DeclaredOnly);
                if (f != null && (Serial.IsEngine(b) || f.IsPublic || f.IsDefined(typeof(SerializeField), true))) return f;
                f = b.GetFields(all | BindingFlags.DeclaredOnly).FirstOrDefault(x =>
                    x.GetCustomAttributes<Serialization.FormerlySerializedAsAttribute>().Any(a => a.oldName == name));
                if (f != null) return f;
            }
            // Unity matches serialized data only by the exact field name or a FormerlySerializedAs
            // name; this stub also accepts the name with a "_" or "m_" prefix, in any letter case.
            foreach (var n in new[] { "_" + name, "m_" + name, name })
                for (var b = t; b != null; b = b.BaseType)
                {
                    var f = b.GetFields(all | BindingFlags.DeclaredOnly).FirstOrDefault(x => string.Equals(x.Name, n, StringComparison.OrdinalIgnoreCase));
                    if (f != null) return f;
                }
            // Writable properties are the last resort here, so a key that names only a property is
            // assigned through its setter, whereas Unity's serializer never sets properties.
            return t.GetProperties(all).FirstOrDefault(p => p.CanWrite && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        static void SetFields(object target, JObject fields, GameObject owner, Ctx ctx, List<Type> path)
        {
            var set = new HashSet<string>();
            foreach (var prop in fields?.Properties() ?? Enumerable.Empty<JProperty>())
            {
                var m = FindMember(target.GetType(), prop.Name);
                if (m == null) { Warn("no field '" + prop.Name + "' on " + target.GetType().FullName); continue; }
                set.Add(m.Name);
                var mt = m is FieldInfo fi ? fi.FieldType : ((PropertyInfo)m).PropertyType;
                Convert(prop.Value, mt, owner, ctx, prop.Name, v =>
                {
                    if (m is FieldInfo f) f.SetValue(target, v); else ((PropertyInfo)m).SetValue(target, v);
                }, path);
            }
            ctx.toFill.Add((target, owner, set, path));
        }

        static void Convert(JToken tok, Type t, GameObject owner, Ctx ctx, string fieldName, Action<object> assign, List<Type> path)
        {
            if (tok == null || tok.Type == JTokenType.Null) { assign(t.IsValueType ? Activator.CreateInstance(t) : null); return; }
            if (tok is JObject jr && jr["$ref"] != null)
            {
                var refPath = (string)jr["$ref"];
                ctx.deferred.Add(() => assign(ResolveRef(ctx.root, refPath, t)));
                return;
            }
            if (Serial.IsSceneRefType(t))
            {
                GameObject go = null;
                if (tok is JObject spec) go = owner != null ? BuildGameObject(spec, owner, ctx, fieldName) : BuildPrefab(spec, fieldName);
                else if (tok.Type == JTokenType.String) go = Resources.LoadPath((string)tok) as GameObject;
                assign(go == null ? null : t == typeof(GameObject) ? go : (object)go.GetComponent(t));
                return;
            }
            if (typeof(UnityEventBase).IsAssignableFrom(t))
            {
                var ev = (UnityEventBase)Activator.CreateInstance(t, true);
                foreach (var call in (tok as JArray ?? new JArray()).OfType<JObject>()) AddPersistentCall(ev, call, owner, ctx);
                assign(ev);
                return;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (tok is JObject inline) assign(BuildAsset(inline, fieldName, _ => { }));
                else if (typeof(ScriptableObject).IsAssignableFrom(t)) assign(Resources.LoadPath((string)tok));
                else assign(Resources.Placeholder(t, (string)tok));
                return;
            }
            if (t.IsArray || Serial.IsList(t))
            {
                var et = Serial.ElementType(t);
                var items = new List<object>();
                IList coll;
                int n = tok is JArray arr0 ? arr0.Count : tok.Type == JTokenType.Integer ? (int)tok : 0;
                if (t.IsArray) coll = Array.CreateInstance(et, n);
                else { coll = (IList)Activator.CreateInstance(t); for (int i = 0; i < n; i++) coll.Add(et.IsValueType ? Activator.CreateInstance(et) : null); }
                for (int i = 0; i < n; i++)
                {
                    int idx = i;
                    if (tok is JArray arr) Convert(arr[i], et, owner, ctx, fieldName + i, v => coll[idx] = v, path);
                    else if (Serial.IsSceneRefType(et)) coll[idx] = owner == null ? null : MakeChild(owner, fieldName + i, et, path);
                    else if (Serial.IsPlainSerializable(et)) { var inst = Serial.New(et); Fill(inst, owner, new HashSet<string>(), path); coll[idx] = inst; }
                }
                assign(coll);
                return;
            }
            if (t.IsEnum)
            {
                assign(tok.Type == JTokenType.String ? Enum.Parse(t, (string)tok, true) : Enum.ToObject(t, (long)tok));
                return;
            }
            if (t == typeof(Color))
            {
                if (tok.Type == JTokenType.String)
                {
                    var h = ((string)tok).TrimStart('#');
                    float B(int i) => System.Convert.ToInt32(h.Substring(i, 2), 16) / 255f;
                    assign(new Color(B(0), B(2), B(4), h.Length >= 8 ? B(6) : 1));
                }
                else { var a = (JArray)tok; assign(new Color((float)a[0], (float)a[1], (float)a[2], a.Count > 3 ? (float)a[3] : 1)); }
                return;
            }
            if (t == typeof(Vector2)) { var a = (JArray)tok; assign(new Vector2((float)a[0], (float)a[1])); return; }
            if (t == typeof(Vector3)) { var a = (JArray)tok; assign(new Vector3((float)a[0], (float)a[1], a.Count > 2 ? (float)a[2] : 0)); return; }
            if (t == typeof(Rect)) { var a = (JArray)tok; assign(new Rect((float)a[0], (float)a[1], (float)a[2], (float)a[3])); return; }
            if (tok is JObject jo && Serial.IsPlainSerializable(t))
            {
                var inst = Serial.New(t);
                SetFields(inst, jo, owner, ctx, path);
                assign(inst);
                return;
            }
            assign(tok.ToObject(t));
        }

        static void AddPersistentCall(UnityEventBase ev, JObject call, GameObject owner, Ctx ctx)
        {
            var pc = new PersistentCall { methodName = (string)call["method"] };
            ev.persistentCalls.Add(pc);
            var targetPath = (string)call["target"] ?? "";
            var typeName = (string)call["type"];
            var arg = call["arg"];
            ctx.deferred.Add(() =>
            {
                var go = FindChild(ctx.root, targetPath);
                if (go == null) { Warn("persistent call target '" + targetPath + "' not found"); return; }
                Object target = go;
                if (typeName != null && typeName != "UnityEngine.GameObject" && typeName != "GameObject")
                {
                    var ct = Serial.FindType(typeName);
                    target = ct == null ? null : go.GetComponent(ct);
                    if (target == null) { Warn("persistent call target " + typeName + " not on '" + targetPath + "'"); return; }
                }
                pc.target = target;
                if (arg != null)
                {
                    var mi = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == pc.methodName && m.GetParameters().Length == 1);
                    if (mi == null) { Warn("no method " + pc.methodName + "(1 arg) on " + target.GetType().FullName); return; }
                    pc.hasArgument = true;
                    Convert(arg, mi.GetParameters()[0].ParameterType, null, new Ctx(), "arg", v => pc.argument = v, new List<Type>());
                }
            });
        }

        internal static GameObject FindChild(GameObject root, string path)
        {
            var go = root;
            foreach (var seg in (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                go = go?.transform.children.Select(c => c.gameObject).FirstOrDefault(g => g.name == seg);
                if (go == null) return null;
            }
            return go;
        }

        static object ResolveRef(GameObject root, string path, Type t)
        {
            var go = root == null ? null : FindChild(root, path);
            if (go == null) { Warn("$ref '" + path + "' not found"); return null; }
            if (t == typeof(GameObject)) return go;
            var c = go.GetComponent(t);
            if (c == null) Warn("$ref '" + path + "' has no " + t.Name);
            return c;
        }

        // The fill rule: serialized project fields the data left unset.
        static void Fill(object target, GameObject owner, HashSet<string> set, List<Type> path)
        {
            foreach (var f in Serial.SerializedFields(target.GetType()))
            {
                if (Serial.IsEngine(f.DeclaringType) || set.Contains(f.Name)) continue;
                var ft = f.FieldType;
                var cur = f.GetValue(target);
                if (ft == typeof(string)) { if (cur == null) f.SetValue(target, ""); continue; }
                if (cur != null && !ft.IsValueType) continue;
                // When there is an owner, an unset GameObject or component field gets a new child
                // object named after the field, carrying that component; Unity leaves an
                // unassigned reference null.
                if (Serial.IsSceneRefType(ft)) { if (owner != null) f.SetValue(target, MakeChild(owner, f.Name, ft, path)); }
                else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                else if (Serial.IsList(ft) || typeof(UnityEventBase).IsAssignableFrom(ft)) f.SetValue(target, Activator.CreateInstance(ft, true));
                else if (!ft.IsValueType && Serial.IsPlainSerializable(ft) && !path.Contains(ft))
                {
                    var inst = Serial.New(ft);
                    f.SetValue(target, inst);
                    Fill(inst, owner, new HashSet<string>(), new List<Type>(path) { ft });
                }
            }
        }

        static object MakeChild(GameObject owner, string name, Type t, List<Type> path)
        {
            if (t.IsAbstract || t.IsInterface || path.Contains(t)) return null;
            var child = new GameObject(name, false);
            Attach(child, owner);
            if (t == typeof(GameObject)) return child;
            var c = child.AddComponent(t);
            if (!Serial.IsEngine(t)) Fill(c, child, new HashSet<string>(), new List<Type>(path) { t });
            return c;
        }
    }

    /// <summary>Object.Instantiate: clones a GameObject tree, copying serialized fields and remapping references into the tree.</summary>
    static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                // With a null original this throws a NullReferenceException from GetType, where
                // Unity throws an ArgumentException.
                var copy = (Object)Serial.New(original.GetType());
                CopyFields(original, copy, map);
                // The copy keeps the original's name in this stub; Unity names a clone with
                // "(Clone)" appended.
                copy.name = original.name;
                return copy;
            }
            var clone = CloneTree(src, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            if (parent != null)
            {
                Transform.SetInScene(clone, parent.gameObject.inScene);
                clone.transform._parent = parent;
                parent.children.Add(clone.transform);
            }
            else
            {
                Transform.SetInScene(clone, true);
                EngineHost.rootTransforms.Add(clone.transform);
            }
            EngineHost.RefreshTree(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            // Clones keep their source names in this stub, while Unity appends "(Clone)" to the
            // name of the top object it instantiates.
            var dst = new GameObject(src.name, false) { _activeSelf = src._activeSelf };
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = dst;
                dst.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children)
            {
                if (child.gameObject.destroyed) continue;
                var cc = CloneTree(child.gameObject, map);
                cc.transform._parent = dst.transform;
                dst.transform.children.Add(cc.transform);
            }
            return dst;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in Serial.SerializedFields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate) return v is Delegate ? null : v;
            if (t.IsValueType && Serial.IsEngine(t)) return v;
            if (v is Array a)
            {
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                return n;
            }
            if (Serial.IsList(t))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) n.Add(CopyValue(x, map));
                return n;
            }
            if (Serial.IsPlainSerializable(t) || v is UnityEventBase)
            {
                var n = Serial.New(t);
                CopyFields(v, n, map);
                return n;
            }
            return v;
        }
    }
}
