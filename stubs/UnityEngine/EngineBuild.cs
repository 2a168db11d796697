// Stand-in for Unity's object building (the engine is not rebuilt): Instantiate copies a GameObject with its
// children and the serialized field values of its components (references into the copied hierarchy remapped);
// scenes and prefabs are built from AssetTable, with blank placeholder objects for the fields a scene would fill.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static partial class EngineCore
    {
        // ---------------------------------------------------------------- instantiate
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent, bool worldSpace)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).m_GameObject : null);
            if (srcGo == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            bool wasBuilding = s_BuildingAsset;
            s_BuildingAsset = false;
            s_Suppress++;
            GameObject clone;
            try
            {
                clone = CloneTree(srcGo, map, pairs);
                clone.name = srcGo.name + "(Clone)";
                foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
                Transform ct = clone.transform;
                if (parent != null)
                {
                    ct.m_Parent = parent;
                    parent.m_Children.Add(ct);
                }
                if (position.HasValue)
                {
                    ct.position = position.Value;
                    ct.rotation = rotation.Value;
                }
                else if (parent != null && worldSpace)
                {
                    ct.position = srcGo.transform.position;
                    ct.rotation = srcGo.transform.rotation;
                }
            }
            finally { s_Suppress--; s_BuildingAsset = wasBuilding; }
            if (!clone.m_IsAsset && clone.activeInHierarchy) ActivateTree(clone.transform);
            if (original is GameObject) return clone;
            Object mapped;
            return map.TryGetValue(original, out mapped) ? mapped : clone;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject g = new GameObject(src.name);
            g.m_ActiveSelf = src.m_ActiveSelf;
            g.tag = src.tag;
            g.layer = src.layer;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = Create(g, c.GetType());
                if (nc == null) continue;
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject gc = CloneTree(child.m_GameObject, map, pairs);
                gc.transform.m_Parent = g.transform;
                g.transform.m_Children.Add(gc.transform);
            }
            return g;
        }

        static bool IsUnitySerialized(FieldInfo f)
        {
#pragma warning disable SYSLIB0050
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
#pragma warning restore SYSLIB0050
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return IsSerializableType(f.FieldType, 0);
        }

        /// <summary>The field types Unity keeps in a scene or prefab (and so copies on Instantiate).</summary>
        static bool IsSerializableType(Type t, int depth)
        {
            if (depth > 2 || typeof(Delegate).IsAssignableFrom(t)) return false;
            // Any struct passes this test, as do its fields, whereas Unity serializes a custom
            // struct only when it is marked [Serializable], so a clone here can carry struct
            // values that Unity's Instantiate would leave at their defaults.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            // A jagged array or a list of lists also passes, down to two levels of nesting
            // (int[][]: array at depth 0, int[] at depth 1, int at depth 2, so it is true),
            // whereas Unity does not serialize nested arrays or lists, and such a field keeps its
            // default in a Unity clone.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), depth + 1);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0], depth + 1);
            return IsCopiedClass(t);
        }

        static bool IsCopiedClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !t.IsGenericType && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour) ((Behaviour)dst).m_Enabled = ((Behaviour)src).m_Enabled;
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool stub = t.Assembly == s_StubAssembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsStatic || f.IsLiteral) continue;
                    if (stub ? (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) : !IsUnitySerialized(f)) continue;
                    try { f.SetValue(dst, Remap(f.GetValue(src), map)); }
                    catch (Exception e) { LogException(e); }
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map) { return Remap(v, map, 0); }
        static object Remap(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (!ReferenceEquals(o, null))
            {
                Object m;
                return map.TryGetValue(o, out m) ? m : o;
            }
            Array a = v as Array;
            if (a != null && a.Rank == 1)
            {
                Array n = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType && a.GetType().GetElementType() != typeof(string))
                    for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map, depth + 1), i);
                return n;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList n = (IList)Activator.CreateInstance(t);
                foreach (object e in src) n.Add(Remap(e, map, depth + 1));
                return n;
            }
            if (IsCopiedClass(t) && depth < 7)
            {
                // a [Serializable] class is copied by value, as Unity does for the fields it serializes
                object copy;
                try { copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
                catch (Exception) { return v; }
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (IsUnitySerialized(f)) f.SetValue(copy, Remap(f.GetValue(v), map, depth + 1));
                return copy;
            }
            // A struct value comes back unchanged, and the branch above copies arrays of structs
            // without visiting their elements, so a reference to an Object inside a serialized
            // struct still points into the original hierarchy, whereas Unity also remaps
            // references held in serialized structs to the matching objects of the clone.
            return v;
        }

        // ---------------------------------------------------------------- scene and prefab building
        /// <summary>Makes a root object with the given components, fills their placeholder fields; no messages yet.</summary>
        /// <param name="scope">a prefab's path: Values["path/Type.field/Type.field"] is a value given to that prefab's placeholder</param>
        internal static GameObject Build(string name, Type[] types, bool asAsset, string scope = null)
        {
            bool wasBuilding = s_BuildingAsset;
            s_BuildingAsset = asAsset;
            s_Suppress++;
            try
            {
                GameObject go = new GameObject(name);
                if (types != null)
                    foreach (Type t in types)
                    {
                        Component c = AddComponent(go, t, false);
                        if (c != null) FillPlaceholders(c, 0, scope == null ? null : new[] { scope });
                        AddCompanions(go, t, 0);
                    }
                if (types != null) AddChildren(go, Array.ConvertAll(types, t => t.Name));
                return go;
            }
            finally { s_Suppress--; s_BuildingAsset = wasBuilding; }
        }

        static bool IsPlaceholderType(Type t)
        {
            if (t == typeof(GameObject) || t == typeof(Transform)) return true;
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters;
        }

        /// <param name="paths">the "Type.field" keys (by the owner's class and by the field's declaring class) of the
        /// placeholder that holds c, if any: Values["Type.field/Type.field"] is a value given to that one
        /// placeholder's component.</param>
        internal static void FillPlaceholders(Component c, int depth, string[] paths = null)
        {
            Type ct = c.GetType();
            for (Type t = ct; t != null && t.Assembly != s_StubAssembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A hidden field keeps a value only where the asset table gives it one (set before it was hidden).
                    if (!IsUnitySerialized(f) || (f.GetCustomAttribute<HideInInspector>() != null && !AssetTable.PlaceholderComponents.ContainsKey(ct.Name + "." + f.Name))) continue;
                    Type ft = f.FieldType;
                    string key1 = ct.Name + "." + f.Name, key2 = t.Name + "." + f.Name;
                    bool inactive = AssetTable.Inactive.Contains(key1) || AssetTable.Inactive.Contains(key2);
                    object given = null;
                    int n;
                    bool hasLength = AssetTable.ArrayLengths.TryGetValue(key1, out n) || AssetTable.ArrayLengths.TryGetValue(key2, out n);
                    Dictionary<string, object> scene;
                    if ((AssetTable.ParentLinks.Contains(key1) || AssetTable.ParentLinks.Contains(key2)) && c.transform.m_Parent != null)
                    {
                        GameObject up = c.transform.m_Parent.gameObject;
                        f.SetValue(c, ft == typeof(GameObject) ? up : ft == typeof(Transform) ? (object)up.transform : up.GetComponent(ft));
                    }
                    else if ((AssetTable.SceneValues.TryGetValue(s_ActiveScene, out scene) && Given(scene, paths, key1, key2, out given))
                        || Given(AssetTable.Values, paths, key1, key2, out given))
                    {
                        if (given == null || ft.IsInstanceOfType(given)) f.SetValue(c, given);
                        else Debug.LogError("AssetTable.Values[" + key1 + "]: a " + given.GetType().Name + " does not fit a " + ft.Name + " field");
                    }
                    else if (ft.IsArray && ft.GetArrayRank() == 1 && IsPlaceholderType(ft.GetElementType()))
                    {
                        if (f.GetValue(c) != null) continue;
                        Array a = Array.CreateInstance(ft.GetElementType(), hasLength ? n : 0);
                        for (int i = 0; i < a.Length; i++) a.SetValue(MakePlaceholder(c, f.Name + "_" + i, ft.GetElementType(), depth, inactive, key1, key2, i, paths), i);
                        f.SetValue(c, a);
                    }
                    else if (ft.IsArray && ft.GetArrayRank() == 1 && hasLength)
                    {
                        if (f.GetValue(c) != null) continue;
                        Array a = Array.CreateInstance(ft.GetElementType(), n);
                        if (ft.GetElementType() == typeof(string)) for (int i = 0; i < n; i++) a.SetValue(string.Empty, i);
                        f.SetValue(c, a);
                    }
                    else if (IsPlaceholderType(ft))
                    {
                        if (!Object.IsNull(f.GetValue(c) as Object)) continue;
                        f.SetValue(c, MakePlaceholder(c, f.Name, ft, depth, inactive, key1, key2, -1, paths));
                    }
                }
            }
        }

        /// <summary>The value a table gives a field: to that field of the placeholder on one of the paths, else to it everywhere.</summary>
        static bool Given(Dictionary<string, object> table, string[] paths, string key1, string key2, out object given)
        {
            object found = null;
            bool got = (paths != null && Array.Exists(paths, p => table.TryGetValue(p + "/" + key1, out found) || table.TryGetValue(p + "/" + key2, out found)))
                || table.TryGetValue(key1, out found) || table.TryGetValue(key2, out found);
            given = found;
            return got;
        }

        static object MakePlaceholder(Component owner, string name, Type type, int depth, bool inactive, string key1, string key2, int index = -1, string[] scope = null)
        {
            bool prefab = AssetTable.PrefabFields.Contains(key1) || AssetTable.PrefabFields.Contains(key2);
            bool wasBuilding = s_BuildingAsset;
            s_BuildingAsset |= prefab;
            try { return MakePlaceholderObject(owner, name, type, depth, inactive, key1, key2, prefab, index, scope); }
            finally { s_BuildingAsset = wasBuilding; }
        }

        static object MakePlaceholderObject(Component owner, string name, Type type, int depth, bool inactive, string key1, string key2, bool prefab, int index, string[] scope)
        {
            // the values given to this placeholder: to the one element of an array ("Type.field[i]/...") before all of them;
            // within the placeholder that holds its owner ("Owner.field/Type.field/...") before those
            string[] paths = index >= 0 ? new[] { key1 + "[" + index + "]", key2 + "[" + index + "]", key1, key2 } : new[] { key1, key2 };
            if (scope != null)
                paths = Array.ConvertAll(scope, s => s + "/" + key1).Concat(Array.ConvertAll(scope, s => s + "/" + key2)).Concat(paths).ToArray();
            string given = null, parentField;
            GameObject child = new GameObject(Array.Exists(paths, p => AssetTable.PlaceholderNames.TryGetValue(p, out given)) ? given : name);
            if (!prefab)
            {
                Transform parent = owner.transform;
                if (AssetTable.PlaceholderParents.TryGetValue(key1, out parentField) || AssetTable.PlaceholderParents.TryGetValue(key2, out parentField))
                {
                    // a parent declared after its child is made first; one that is a field of another component of the
                    // owner's object is found once the scene is built
                    FieldInfo pf = owner.GetType().GetField(parentField, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (pf == null)
                        s_LateParents.Add(new KeyValuePair<Transform, string>(child.transform, parentField));
                    else
                    {
                        string pk1 = owner.GetType().Name + "." + parentField, pk2 = pf.DeclaringType.Name + "." + parentField;
                        if (Object.IsNull(pf.GetValue(owner) as Object))
                            pf.SetValue(owner, MakePlaceholder(owner, parentField, pf.FieldType, depth, AssetTable.Inactive.Contains(pk1) || AssetTable.Inactive.Contains(pk2), pk1, pk2, -1, scope));
                        parent = pf.GetValue(owner) is Component ? ((Component)pf.GetValue(owner)).transform : (pf.GetValue(owner) as GameObject).transform;
                    }
                }
                child.transform.m_Parent = parent;
                parent.m_Children.Add(child.transform);
            }
            if (inactive) child.m_ActiveSelf = false;
            SetGivenProperties(child, paths);
            SetGivenProperties(child.transform, paths);
            Type[] extra = null;
            if (Array.Exists(paths, p => AssetTable.PlaceholderComponents.TryGetValue(p, out extra)))
                foreach (Type t in extra)
                {
                    if (child.GetComponent(t) != null) continue;
                    Component e = AddComponent(child, t, false);
                    if (e != null && t.Assembly != s_StubAssembly && depth < AssetTable.PlaceholderDepth) FillPlaceholders(e, depth + 1, paths);
                    else if (e != null) SetGivenProperties(e, paths);
                }
            AddChildren(child, paths);
            if (type == typeof(GameObject)) return child;
            if (type == typeof(Transform)) return child.transform;
            Component existing = child.GetComponent(type);
            if (existing != null) return existing;
            Component c = AddComponent(child, type, false);
            if (c != null && type.Assembly != s_StubAssembly && depth < AssetTable.PlaceholderDepth)
            {
                FillPlaceholders(c, depth + 1, paths);
                AddCompanions(child, type, depth + 1);
            }
            return c;
        }

        /// <summary>An engine component on a placeholder, and the placeholder's GameObject and Transform, get the property
        /// values given to that placeholder (Values["Type.field/Type.property"], e.g. a collider that is a trigger, the
        /// layer of a UI camera, the place of a spawn point).</summary>
        static void SetGivenProperties(object e, string[] paths)
        {
            foreach (PropertyInfo p in e.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                object given = null;
                if (p.CanWrite && Array.Exists(paths, k => AssetTable.Values.TryGetValue(k + "/" + e.GetType().Name + "." + p.Name, out given)))
                    p.SetValue(e, given);
            }
        }

        static void AddCompanions(GameObject go, Type owner, int depth)
        {
            Type[] companions;
            if (!AssetTable.Companions.TryGetValue(owner, out companions)) return;
            foreach (Type t in companions)
            {
                if (go.GetComponent(t) != null) continue;
                Component c = AddComponent(go, t, false);
                if (c != null && t.Assembly != s_StubAssembly && depth < AssetTable.PlaceholderDepth) FillPlaceholders(c, depth);
            }
        }

        // ---------------------------------------------------------------- scenes
        internal static string s_ActiveScene = "";
        internal sealed class SceneRequest { public string Name; public bool Additive; public AsyncOperation Op; }
        static readonly List<SceneRequest> s_SceneRequests = new List<SceneRequest>();

        internal static AsyncOperation RequestScene(string name, bool additive)
        {
            SceneRequest r = new SceneRequest { Name = name, Additive = additive, Op = new AsyncOperation() };
            s_SceneRequests.Add(r);
            return r.Op;
        }

        static void ProcessSceneRequests()
        {
            // only the loads asked for before this frame; a load asked for while one is built waits for the next frame
            for (int pending = s_SceneRequests.Count; pending > 0 && s_SceneRequests.Count > 0; pending--)
            {
                SceneRequest r = s_SceneRequests[0];
                if (!r.Op.allowSceneActivation) { r.Op.m_Progress = 0.9f; return; }
                s_SceneRequests.RemoveAt(0);
                LoadSceneNow(r.Name, r.Additive);
                r.Op.m_IsDone = true;
            }
        }

        internal static void LoadSceneNow(string name, bool additive)
        {
            if (!additive)
            {
                foreach (GameObject g in Roots())
                    if (!g.m_DontDestroy) DestroyNow(g);
                s_ActiveScene = name;
            }
            Console.Out.WriteLine("[scene] " + name);
            Type[] types;
            if (!AssetTable.Scenes.TryGetValue(name, out types)) return;
            List<GameObject> made = new List<GameObject>();
            foreach (Type t in types) made.Add(Build(t.Name, new[] { t }, false));
            List<SceneObject> objects;
            if (AssetTable.SceneObjects.TryGetValue(name, out objects))
                foreach (SceneObject o in objects)
                    made.Add(Build(o, false));
            LinkSceneObjects(made);
            foreach (GameObject g in made)
                if (!g.m_Destroyed) ActivateTree(g.transform);
        }

        /// <summary>An object of the table (SceneObject) with its components and the values they get.</summary>
        static GameObject Build(SceneObject o, bool asAsset)
        {
            GameObject go = Build(o.Name, o.Components, asAsset);
            foreach (Component c in go.m_Components)
                foreach (KeyValuePair<string, object> v in o.Values)
                {
                    FieldInfo f = c.GetType().GetField(v.Key);
                    PropertyInfo p = f == null ? c.GetType().GetProperty(v.Key) : null;
                    if (f != null) f.SetValue(c, v.Value);
                    else if (p != null && p.CanWrite && p.PropertyType.IsInstanceOfType(v.Value)) p.SetValue(c, v.Value);
                }
            return go;
        }

        /// <summary>The objects AssetTable.Children gives the first of the keys that has some, built as children of go.</summary>
        static void AddChildren(GameObject go, string[] keys)
        {
            List<SceneObject> held = null;
            if (!Array.Exists(keys, k => AssetTable.Children.TryGetValue(k, out held))) return;
            foreach (SceneObject o in held)
            {
                Transform t = Build(o, s_BuildingAsset).transform;
                t.m_Parent = go.transform;
                go.transform.m_Children.Add(t);
            }
        }

        /// <summary>Placeholders whose parent (AssetTable.PlaceholderParents) is a field of another component of their
        /// owner's object: placed under it once the scene is built.</summary>
        static readonly List<KeyValuePair<Transform, string>> s_LateParents = new List<KeyValuePair<Transform, string>>();

        /// <summary>Points the fields listed in AssetTable.SceneLinks at the scene's start objects, before any wakes.</summary>
        static void LinkSceneObjects(List<GameObject> made)
        {
            foreach (KeyValuePair<Transform, string> late in s_LateParents)
                foreach (Component c in late.Key.m_Parent.m_GameObject.m_Components)
                {
                    GameObject up = c.GetType().GetField(late.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(c) as GameObject;
                    if (up == null) continue;
                    late.Key.m_Parent.m_Children.Remove(late.Key);
                    late.Key.m_Parent = up.transform;
                    up.transform.m_Children.Add(late.Key);
                    break;
                }
            s_LateParents.Clear();
            if (AssetTable.SceneLinks.Count == 0) return;
            foreach (GameObject root in made)
                foreach (Transform t in Hierarchy(root.transform))
                    foreach (Component c in t.m_GameObject.m_Components)
                        for (Type ct = c.GetType(); ct != null && ct.Assembly != s_StubAssembly; ct = ct.BaseType)
                            foreach (FieldInfo f in ct.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            {
                                Type target;
                                if (!AssetTable.SceneLinks.TryGetValue(c.GetType().Name + "." + f.Name, out target)
                                    && !AssetTable.SceneLinks.TryGetValue(ct.Name + "." + f.Name, out target)) continue;
                                GameObject holder = made.Find(g => g.GetComponent(target) != null);
                                if (holder == null) continue;
                                // the placeholder made for the field leaves the scene: the scene's own object stands in its place
                                object placeholder = f.GetValue(c);
                                GameObject blank = placeholder as GameObject ?? (placeholder is Component ? ((Component)placeholder).m_GameObject : null);
                                if (blank != null && blank != holder && !made.Contains(blank)) DestroyNow(blank);
                                f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)holder : holder.GetComponent(f.FieldType));
                            }
        }
    }
}
