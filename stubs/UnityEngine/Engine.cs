// Stand-in for the Unity engine loop (the engine is not rebuilt). Engine is the control API the host and the
// tests use (Reset, RunFrames, Tap, FrameStep); AssetTable is the host's table of scenes and prefabs. EngineCore
// keeps the running objects and does what the player loop does: Start, FixedUpdate (+ trigger events), Update, coroutines,
// Invoke, LateUpdate, end-of-frame coroutines, then the destroys of the frame; it calls the script messages by
// reflection, logs an exception from a script and goes on, builds scenes and prefabs (with placeholder objects
// for the fields a scene would fill) and copies objects for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class AssetTable
    {
        /// <summary>Scene name → start classes; a scene load makes one GameObject per class, named after it.</summary>
        public static Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>();
        /// <summary>Resources.Load path → components of the prefab's root GameObject.</summary>
        public static Dictionary<string, Type[]> Prefabs = new Dictionary<string, Type[]>();
        /// <summary>Start class → the components its object carries beside it (added after it, wherever the scene, a
        /// prefab or a placeholder makes an object of that class).</summary>
        public static Dictionary<Type, Type[]> Companions = new Dictionary<Type, Type[]>();
        /// <summary>"TypeName.fieldName" → length of a placeholder array field (default 0).</summary>
        public static Dictionary<string, int> ArrayLengths = new Dictionary<string, int>();
        /// <summary>"TypeName.fieldName" of placeholder objects that start inactive.</summary>
        public static HashSet<string> Inactive = new HashSet<string>();
        /// <summary>"TypeName.fieldName" → the value a scene or prefab gives that serialized field (text, numbers,
        /// string arrays...), set when the component is built from this table. A string array listed only in
        /// ArrayLengths gets that many empty strings.</summary>
        public static Dictionary<string, object> Values = new Dictionary<string, object>();
        /// <summary>How deep placeholders of the game's own component types get their fields filled in turn.</summary>
        public static int PlaceholderDepth = 3;
    }

    public static class Engine
    {
        /// <summary>Time.deltaTime of one frame (before timeScale).</summary>
        public static float FrameStep = 1f / 30f;

        /// <summary>Destroys every object, clears the stand-in's statics and resets Time.</summary>
        public static void Reset() { EngineCore.Reset(); }
        public static void RunFrames(int n) { for (int i = 0; i < n; i++) EngineCore.RunFrame(); }
        /// <summary>A touch at a screen position: pressed in the next frame, released in the frame after.</summary>
        public static void Tap(Vector2 screenPos) { Input.QueueTap(screenPos); }
        /// <summary>Sends OnApplicationPause(paused) to every running script, as Unity does when the app is paused/resumed.</summary>
        public static void SendApplicationPause(bool paused) { EngineCore.SendToAll("OnApplicationPause", paused); }
        /// <summary>Sends OnApplicationQuit to every running script and saves PlayerPrefs.</summary>
        public static void SendApplicationQuit() { EngineCore.SendToAll("OnApplicationQuit", null); PlayerPrefs.Save(); }
    }

    internal static class EngineCore
    {
        internal static readonly Assembly s_StubAssembly = typeof(EngineCore).Assembly;
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        internal static bool s_BuildingAsset;
        static int s_Suppress;          // > 0: components added are not sent Awake/OnEnable (scene/prefab building)
        internal static bool s_InFrame;
        static int s_Phase;              // 0 before end of frame, 1 at/after end of frame
        internal static float s_LevelLoadTime;

        internal sealed class InvokeEntry
        {
            public MonoBehaviour Owner; public string Method; public float Time; public float Repeat; public bool Dead;
        }

        // ---------------------------------------------------------------- registry
        internal static void Register(GameObject go) { s_Objects.Add(go); }
        internal static List<GameObject> Roots()
        {
            return s_Objects.FindAll(g => g.transform.m_Parent == null && !g.m_Destroyed);
        }
        internal static List<Transform> Hierarchy(Transform root)
        {
            List<Transform> l = new List<Transform>();
            Walk(root, l);
            return l;
        }
        static void Walk(Transform t, List<Transform> l)
        {
            l.Add(t);
            foreach (Transform c in t.m_Children.ToArray()) Walk(c, l);
        }
        internal static void CollectInChildren(Transform root, Type type, bool includeInactive, List<Component> result, bool firstOnly)
        {
            foreach (Transform t in Hierarchy(root))
            {
                GameObject go = t.m_GameObject;
                if (!includeInactive && !go.activeInHierarchy && !go.m_IsAsset) continue;
                foreach (Component c in go.m_Components)
                {
                    if (!type.IsInstanceOfType(c)) continue;
                    result.Add(c);
                    if (firstOnly) return;
                }
            }
        }

        internal static GameObject FindGameObject(string name)
        {
            if (name == null) return null;
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject r in Roots())
                {
                    if (r.name != rootName) continue;
                    Transform t = slash < 0 ? r.transform : r.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                if (name.StartsWith("/")) return null;
                // a relative path: any object whose name is the first part
                foreach (GameObject g in s_Objects.ToArray())
                {
                    if (g.m_Destroyed || g.name != rootName || !g.activeInHierarchy) continue;
                    Transform t = slash < 0 ? g.transform : g.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject g in s_Objects.ToArray())
                if (!g.m_Destroyed && g.name == name && g.activeInHierarchy) return g;
            return null;
        }
        internal static GameObject FindWithTag(string tag)
        {
            foreach (GameObject g in s_Objects.ToArray())
                if (!g.m_Destroyed && g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
        internal static GameObject[] FindAllWithTag(string tag)
        {
            return s_Objects.FindAll(g => !g.m_Destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
        }
        internal static Object FindObjectOfType(Type type)
        {
            List<Object> l = FindObjectsOfType(type, true);
            return l.Count > 0 ? l[0] : null;
        }
        internal static List<Object> FindObjectsOfType(Type type) { return FindObjectsOfType(type, false); }
        static List<Object> FindObjectsOfType(Type type, bool first)
        {
            List<Object> l = new List<Object>();
            foreach (GameObject g in s_Objects.ToArray())
            {
                if (g.m_Destroyed || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) { l.Add(g); if (first) return l; continue; }
                foreach (Component c in g.m_Components)
                {
                    if (!type.IsInstanceOfType(c)) continue;
                    l.Add(c);
                    if (first) return l;
                }
            }
            return l;
        }

        // ---------------------------------------------------------------- messages
        static readonly Dictionary<(Type, string), MethodInfo[]> s_MethodCache = new Dictionary<(Type, string), MethodInfo[]>();
        static readonly Dictionary<(Type, string), MethodInfo> s_MessageCache = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Instance methods named <paramref name="name"/>, most-derived first (public or not), as Unity finds them.</summary>
        internal static MethodInfo[] Methods(Type type, string name)
        {
            (Type, string) key = (type, name);
            MethodInfo[] r;
            if (s_MethodCache.TryGetValue(key, out r)) return r;
            List<MethodInfo> l = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && !m.IsAbstract) l.Add(m);
            r = l.ToArray();
            s_MethodCache[key] = r;
            return r;
        }

        static MethodInfo Pick(MethodInfo[] ms, bool haveArg, object arg)
        {
            MethodInfo zero = null, one = null;
            foreach (MethodInfo m in ms)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0 && zero == null) zero = m;
                else if (ps.Length == 1 && one == null && (arg == null ? !ps[0].ParameterType.IsValueType || Nullable.GetUnderlyingType(ps[0].ParameterType) != null : ps[0].ParameterType.IsInstanceOfType(arg))) one = m;
            }
            if (haveArg && arg != null) return one ?? zero;
            return zero ?? one;
        }

        internal static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            List<string> frames = new List<string>();
            foreach (string line in (e.StackTrace ?? string.Empty).Split('\n'))
                if (line.IndexOf("System.Reflection.", StringComparison.Ordinal) < 0 && line.IndexOf("InvokeStub_", StringComparison.Ordinal) < 0)
                    frames.Add(line.TrimEnd('\r'));
            Console.Out.WriteLine("[error] " + e.GetType().FullName + ": " + e.Message + "\n" + string.Join("\n", frames));
        }

        /// <summary>Calls a method; an exception from the script is logged and the frame goes on.</summary>
        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
            catch (Exception e) { LogException(e); }
            return null;
        }

        /// <summary>Sends a lifecycle message (Awake, Start, Update...); a method returning IEnumerator runs as a coroutine.</summary>
        internal static void Send(MonoBehaviour b, string name)
        {
            MethodInfo m;
            if (!s_MessageCache.TryGetValue((b.GetType(), name), out m))
            {
                m = Pick(Methods(b.GetType(), name), false, null);
                if (m != null && m.GetParameters().Length != 0) m = null;
                s_MessageCache[(b.GetType(), name)] = m;
            }
            if (m == null) return;
            object r = Invoke(b, m, null);
            IEnumerator e = r as IEnumerator;
            if (e != null && !b.m_Destroyed) StartCoroutine(b, e, null);
        }

        internal static bool SendMessageTo(GameObject go, string name, object value, bool requireActive)
        {
            if (go == null || go.m_Destroyed || (requireActive && !go.activeInHierarchy && !go.m_IsAsset)) return false;
            bool got = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.m_Destroyed) continue;
                MethodInfo m = Pick(Methods(b.GetType(), name), true, value);
                if (m == null) continue;
                got = true;
                object r = Invoke(b, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
                if (r is IEnumerator && !b.m_Destroyed) StartCoroutine(b, (IEnumerator)r, null);
            }
            return got;
        }

        internal static void SendToAll(string name, object arg)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || !b.isActiveAndEnabled) continue;
                MethodInfo m = Pick(Methods(b.GetType(), name), arg != null, arg);
                if (m == null) continue;
                Invoke(b, m, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            }
        }

        internal static IEnumerator CallForEnumerator(MonoBehaviour b, string name, object value)
        {
            MethodInfo m = Pick(Methods(b.GetType(), name), value != null, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) return null;
            return Invoke(b, m, m.GetParameters().Length == 1 ? new object[] { value } : null) as IEnumerator;
        }

        // ---------------------------------------------------------------- components and activation
        internal static Component AddComponent(GameObject go, Type type, bool sendMessages)
        {
            if (go == null || go.m_Destroyed) return null;
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("AddComponent: cannot add " + (type == null ? "null" : type.FullName));
                return null;
            }
            if (type == typeof(Transform)) return go.transform;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && go.GetComponent(req) == null) AddComponent(go, req, sendMessages);
            Component c = Create(go, type);
            if (c == null) return null;
            if (sendMessages && s_Suppress == 0 && go.activeInHierarchy && c is Behaviour)
                Activate((Behaviour)c);
            return c;
        }

        /// <summary>
        /// Makes a component already attached to its GameObject before its constructor (and field initializers) run,
        /// as in Unity, where a script's constructor can already find its own component (e.g. FindObjectOfType).
        /// </summary>
        static Component Create(GameObject go, Type type)
        {
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor == null) { Debug.LogError("AddComponent: " + type.FullName + " has no parameterless constructor"); return null; }
            Component c = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            Attach(go, c);
            try { ctor.Invoke(c, null); }
            catch (Exception e) { LogException(e); }
            return c;
        }

        static void Attach(GameObject go, Component c)
        {
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (c is MonoBehaviour && !go.m_IsAsset) s_Behaviours.Add((MonoBehaviour)c);
        }

        internal static void Activate(Behaviour b)
        {
            if (b.m_Destroyed) return;
            MonoBehaviour mb = b as MonoBehaviour;
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                if (mb != null) Send(mb, "Awake");
            }
            if (b.m_Enabled && !b.m_EnabledCalled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
            {
                b.m_EnabledCalled = true;
                if (mb != null) Send(mb, "OnEnable");
            }
        }

        static void Deactivate(Behaviour b)
        {
            if (!b.m_EnabledCalled) return;
            b.m_EnabledCalled = false;
            if (b is MonoBehaviour) Send((MonoBehaviour)b, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_GameObject == null || b.m_Destroyed || !b.m_GameObject.activeInHierarchy || s_Suppress > 0) return;
            if (b.m_Enabled) Activate(b); else Deactivate(b);
        }

        /// <summary>Runs a change of activeSelf or of parent and sends OnEnable/OnDisable (and a first Awake) to what it switches.</summary>
        internal static void ChangeActivation(Transform root, Action change)
        {
            if (s_Suppress > 0 || root.m_GameObject.m_IsAsset) { change(); return; }
            List<Transform> list = Hierarchy(root);
            bool[] before = new bool[list.Count];
            for (int i = 0; i < list.Count; i++) before[i] = list[i].m_GameObject.activeInHierarchy;
            change();
            for (int i = 0; i < list.Count; i++)
            {
                GameObject go = list[i].m_GameObject;
                if (go.m_Destroyed) continue;
                bool after = go.activeInHierarchy;
                if (after == before[i]) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null || b.m_Destroyed) continue;
                    if (after)
                    {
                        if (go.activeInHierarchy) Activate(b);
                    }
                    else
                    {
                        Deactivate(b);
                        if (b is MonoBehaviour) StopCoroutines((MonoBehaviour)b, co => true);
                    }
                }
            }
        }

        /// <summary>Sends Awake/OnEnable to everything active under root (after a scene or an Instantiate is built).</summary>
        static void ActivateTree(Transform root)
        {
            foreach (Transform t in Hierarchy(root))
            {
                GameObject go = t.m_GameObject;
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components.ToArray())
                    if (c is Behaviour && go.activeInHierarchy) Activate((Behaviour)c);
            }
        }

        // ---------------------------------------------------------------- destroy
        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj.m_DestroyPending && t > 0f) return;
            obj.m_DestroyPending = true;
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, t > 0f ? Time.time + t : -1f));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null || obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<Transform> list = Hierarchy(go.transform);
                foreach (Transform t in list)
                    foreach (Component c in t.m_GameObject.m_Components.ToArray())
                        if (c is Behaviour) Deactivate((Behaviour)c);
                foreach (Transform t in list)
                    foreach (Component c in t.m_GameObject.m_Components.ToArray())
                        EndComponent(c);
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                foreach (Transform t in list)
                {
                    t.m_GameObject.m_Destroyed = true;
                    foreach (Component c in t.m_GameObject.m_Components) c.m_Destroyed = true;
                    s_Objects.Remove(t.m_GameObject);
                }
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                if (comp is Transform) { DestroyNow(comp.m_GameObject); return; }
                if (comp is Behaviour) Deactivate((Behaviour)comp);
                EndComponent(comp);
                comp.m_Destroyed = true;
                if (comp.m_GameObject != null) comp.m_GameObject.m_Components.Remove(comp);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void EndComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            StopCoroutines(b, co => true);
            CancelInvoke(b, null);
            if (b.m_Awoken && !b.m_Destroyed) Send(b, "OnDestroy");
            s_Behaviours.Remove(b);
        }

        static void ProcessDestroys(bool all)
        {
            if (s_PendingDestroy.Count == 0) return;
            List<KeyValuePair<Object, float>> due = s_PendingDestroy.FindAll(p => all || p.Value < 0f || p.Value <= Time.time);
            s_PendingDestroy.RemoveAll(p => due.Contains(p));
            foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
        }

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
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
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
            return v;
        }

        // ---------------------------------------------------------------- scene and prefab building
        /// <summary>Makes a root object with the given components, fills their placeholder fields; no messages yet.</summary>
        internal static GameObject Build(string name, Type[] types, bool asAsset)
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
                        if (c != null) FillPlaceholders(c, 0);
                        AddCompanions(go, t, 0);
                    }
                return go;
            }
            finally { s_Suppress--; s_BuildingAsset = wasBuilding; }
        }

        static bool IsPlaceholderType(Type t)
        {
            if (t == typeof(GameObject) || t == typeof(Transform)) return true;
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters;
        }

        internal static void FillPlaceholders(Component c, int depth)
        {
            Type ct = c.GetType();
            for (Type t = ct; t != null && t.Assembly != s_StubAssembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsUnitySerialized(f) || f.GetCustomAttribute<HideInInspector>() != null) continue;
                    Type ft = f.FieldType;
                    string key1 = ct.Name + "." + f.Name, key2 = t.Name + "." + f.Name;
                    bool inactive = AssetTable.Inactive.Contains(key1) || AssetTable.Inactive.Contains(key2);
                    object given;
                    int n;
                    bool hasLength = AssetTable.ArrayLengths.TryGetValue(key1, out n) || AssetTable.ArrayLengths.TryGetValue(key2, out n);
                    if (AssetTable.Values.TryGetValue(key1, out given) || AssetTable.Values.TryGetValue(key2, out given))
                    {
                        if (given == null || ft.IsInstanceOfType(given)) f.SetValue(c, given);
                        else Debug.LogError("AssetTable.Values[" + key1 + "]: a " + given.GetType().Name + " does not fit a " + ft.Name + " field");
                    }
                    else if (ft.IsArray && ft.GetArrayRank() == 1 && IsPlaceholderType(ft.GetElementType()))
                    {
                        if (f.GetValue(c) != null) continue;
                        Array a = Array.CreateInstance(ft.GetElementType(), hasLength ? n : 0);
                        for (int i = 0; i < a.Length; i++) a.SetValue(MakePlaceholder(c, f.Name + "_" + i, ft.GetElementType(), depth, inactive), i);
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
                        f.SetValue(c, MakePlaceholder(c, f.Name, ft, depth, inactive));
                    }
                }
            }
        }

        static object MakePlaceholder(Component owner, string name, Type type, int depth, bool inactive)
        {
            GameObject child = new GameObject(name);
            child.transform.m_Parent = owner.transform;
            owner.transform.m_Children.Add(child.transform);
            if (inactive) child.m_ActiveSelf = false;
            if (type == typeof(GameObject)) return child;
            if (type == typeof(Transform)) return child.transform;
            Component c = AddComponent(child, type, false);
            if (c != null && type.Assembly != s_StubAssembly && depth < AssetTable.PlaceholderDepth)
            {
                FillPlaceholders(c, depth + 1);
                AddCompanions(child, type, depth + 1);
            }
            return c;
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
                s_LevelLoadTime = Time.time;
            }
            Console.Out.WriteLine("[scene] " + name);
            Type[] types;
            if (!AssetTable.Scenes.TryGetValue(name, out types)) return;
            List<GameObject> made = new List<GameObject>();
            foreach (Type t in types) made.Add(Build(t.Name, new[] { t }, false));
            foreach (GameObject g in made)
                if (!g.m_Destroyed) ActivateTree(g.transform);
        }

        // ---------------------------------------------------------------- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { LogException(e); co.m_Done = true; return; }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
                    continue;
                }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { co.m_Stack.Push(nested); continue; }
                SetWait(co, y);
                return;
            }
        }

        static void SetWait(Coroutine co, object y)
        {
            co.m_Condition = null;
            co.m_ReadyFrame = Time.frameCount + 1;
            if (y is WaitForSeconds)
            {
                co.m_WaitKind = 1;
                co.m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                co.m_WaitKind = 2;
                co.m_ReadyFrame = s_InFrame && s_Phase == 0 ? Time.frameCount : Time.frameCount + 1;
            }
            else if (y is WaitForFixedUpdate) co.m_WaitKind = 3;
            else if (y is Coroutine)
            {
                Coroutine other = (Coroutine)y;
                co.m_WaitKind = 4;
                co.m_Condition = () => other.m_Done;
            }
            else if (y is AsyncOperation)
            {
                AsyncOperation op = (AsyncOperation)y;
                co.m_WaitKind = 4;
                co.m_Condition = () => op.isDone;
            }
            else co.m_WaitKind = 0;
        }

        static void ResumeCoroutines(int kind)
        {
            Coroutine[] snapshot = s_Coroutines.ToArray();
            foreach (Coroutine co in snapshot)
            {
                if (co.m_Done || co.m_Owner.m_Destroyed) continue;
                bool ready;
                switch (co.m_WaitKind)
                {
                    case 0: ready = kind == 0 && Time.frameCount >= co.m_ReadyFrame; break;
                    case 1: ready = kind == 0 && Time.frameCount >= co.m_ReadyFrame && Time.time >= co.m_WaitUntil; break;
                    case 2: ready = kind == 2 && Time.frameCount >= co.m_ReadyFrame; break;
                    case 3: ready = kind == 3; break;
                    default: ready = kind == 0 && SafeCondition(co); break;
                }
                if (ready) Step(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static bool SafeCondition(Coroutine co)
        {
            try { return co.m_Condition == null || co.m_Condition(); }
            catch (Exception e) { LogException(e); return true; }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in s_Coroutines)
                if (ReferenceEquals(co.m_Owner, owner) && !co.m_Done && which(co)) co.m_Done = true;
        }

        // ---------------------------------------------------------------- invoke
        internal static void AddInvoke(MonoBehaviour b, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { Owner = b, Method = method, Time = Time.time + Math.Max(0f, time), Repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour b, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (ReferenceEquals(e.Owner, b) && (method == null || e.Method == method)) e.Dead = true;
        }
        internal static bool IsInvoking(MonoBehaviour b, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (!e.Dead && ReferenceEquals(e.Owner, b) && (method == null || e.Method == method)) return true;
            return false;
        }
        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Dead) continue;
                if (e.Owner.m_Destroyed) { e.Dead = true; continue; }
                if (Time.time < e.Time) continue;
                if (e.Repeat > 0f) e.Time += e.Repeat; else e.Dead = true;
                MethodInfo m = Pick(Methods(e.Owner.GetType(), e.Method), false, null);
                if (m == null || m.GetParameters().Length != 0)
                {
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                    continue;
                }
                object r = Invoke(e.Owner, m, null);
                if (r is IEnumerator && !e.Owner.m_Destroyed && e.Owner.m_GameObject.activeInHierarchy) StartCoroutine(e.Owner, (IEnumerator)r, null);
            }
            s_Invokes.RemoveAll(x => x.Dead);
        }

        // ---------------------------------------------------------------- the frame
        static void CallAll(string message)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || !b.m_Started || !b.m_Enabled || !b.m_EnabledCalled) continue;
                if (!b.m_GameObject.activeInHierarchy) continue;
                Send(b, message);
            }
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || b.m_Started || !b.m_Enabled || !b.m_EnabledCalled || !b.m_GameObject.activeInHierarchy) continue;
                b.m_Started = true;
                Send(b, "Start");
            }
        }

        internal static void RunFrame()
        {
            s_InFrame = true;
            s_Phase = 0;
            try
            {
                Time.s_FrameCount++;
                Time.s_UnscaledDelta = Engine.FrameStep;
                Time.s_Unscaled += Engine.FrameStep;
                Time.s_DeltaTime = Engine.FrameStep * Time.timeScale;
                Time.s_Time += Time.s_DeltaTime;
                Input.BeginFrame();
                ProcessSceneRequests();
                RunStarts();
                int steps = 0;
                while (Time.fixedDeltaTime > 0f && Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-6f && steps < 10)
                {
                    Time.s_FixedTime += Time.fixedDeltaTime;
                    steps++;
                    Time.s_DeltaTime = Time.fixedDeltaTime;
                    CallAll("FixedUpdate");
                    Triggers.Step();
                    ResumeCoroutines(3);
                    Time.s_DeltaTime = Engine.FrameStep * Time.timeScale;
                }
                if (steps == 10) Time.s_FixedTime = Time.s_Time;
                CallAll("Update");
                NavMeshAgents.TickAll();
                ResumeCoroutines(0);
                RunInvokes();
                CallAll("LateUpdate");
                s_Phase = 1;
                ResumeCoroutines(2);
                ProcessDestroys(false);
                PlayerPrefs.FlushIfDirty();
            }
            finally { s_InFrame = false; }
        }

        internal static void Reset()
        {
            foreach (GameObject g in Roots()) DestroyNow(g);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_PendingDestroy.Clear();
            s_SceneRequests.Clear();
            s_ActiveScene = "";
            s_LevelLoadTime = 0f;
            s_Suppress = 0;
            s_BuildingAsset = false;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.ResetCache();
            Resources.ResetCache();
            Application.ResetState();
            Physics.Reset();
            Triggers.Reset();
            NavMeshAgents.Reset();
            Social.Reset();
            Screen.sleepTimeout = 0;
        }
    }
}
