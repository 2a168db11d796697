// Stand-in for the Unity engine loop (the engine is not rebuilt). Engine is the control API the host and the
// tests use (Reset, RunFrames, Tap, FrameStep); AssetTable is the host's table of scenes and prefabs. EngineCore
// keeps the running objects and does what the player loop does: Start, FixedUpdate (+ trigger events), Update,
// coroutines, Invoke, LateUpdate, end-of-frame coroutines, then the destroys of the frame; it calls the script
// messages by reflection (public or private, the most derived declaration) and logs an exception from a script
// and goes on. Building (Instantiate, scenes, prefabs, placeholders): EngineBuild.cs; coroutines: EngineCoroutines.cs.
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
        /// <summary>"TypeName.fieldName" of fields that hold a prefab: their placeholder is an asset, not a scene object.</summary>
        public static HashSet<string> PrefabFields = new HashSet<string>();
        /// <summary>Scene name → values ("TypeName.fieldName" → value) that the objects built in that scene get before
        /// those of Values (e.g. the enemies of one stage's spawn points).</summary>
        public static Dictionary<string, Dictionary<string, object>> SceneValues = new Dictionary<string, Dictionary<string, object>>();
        /// <summary>"TypeName.fieldName" of placeholder objects that start inactive.</summary>
        public static HashSet<string> Inactive = new HashSet<string>();
        /// <summary>"TypeName.fieldName" → the value a scene or prefab gives that serialized field (text, numbers,
        /// string arrays...), set when the component is built from this table; "Owner.field/Type.member" gives it to the
        /// component on that one placeholder, "Owner.field[i]/Type.member" to the one element i of a placeholder array. A string array listed only in
        /// ArrayLengths gets that many empty strings.</summary>
        public static Dictionary<string, object> Values = new Dictionary<string, object>();
        /// <summary>"TypeName.fieldName" → further components the placeholder object of that field carries (e.g. a
        /// GameObject field whose object the game asks for a UITexture); "TypeName.fieldName[i]" for element i of an
        /// array field (also a path for Values).</summary>
        public static Dictionary<string, Type[]> PlaceholderComponents = new Dictionary<string, Type[]>();
        /// <summary>"TypeName.fieldName" (or a path, as in Values) → the name a scene gives that placeholder object (e.g. a button named after its click).</summary>
        public static Dictionary<string, string> PlaceholderNames = new Dictionary<string, string>();
        /// <summary>"TypeName.fieldName" → the field of the same owner (made first where it is declared after), or of another
        /// component of its object, whose placeholder is its parent (e.g. a button on its popup).</summary>
        public static Dictionary<string, string> PlaceholderParents = new Dictionary<string, string>();
        /// <summary>"TypeName.fieldName" of a placeholder (or "Owner.field/TypeName.fieldName" within one), or the class of a
        /// scene's or a prefab's root object → the objects it holds as its children where the code names no field for them
        /// (e.g. the buttons of a popup), each with its components and the values of their fields.</summary>
        public static Dictionary<string, List<SceneObject>> Children = new Dictionary<string, List<SceneObject>>();
        /// <summary>Class → the tag a scene gives the objects that carry it (e.g. the manager object tagged "UIManager").</summary>
        public static Dictionary<Type, string> Tags = new Dictionary<Type, string>();
        /// <summary>"TypeName.fieldName" → the start class of the same scene whose object that field refers to (a
        /// GameObject field gets the object, a component field its component), as a scene links its objects.</summary>
        public static Dictionary<string, Type> SceneLinks = new Dictionary<string, Type>();
        /// <summary>Scene name → further objects the scene holds beside its start classes (e.g. HUD buttons), each with
        /// its components and the values the scene gives their fields.</summary>
        public static Dictionary<string, List<SceneObject>> SceneObjects = new Dictionary<string, List<SceneObject>>();
        /// <summary>"TypeName.fieldName" of fields of a placeholder's component that refer to the object holding that
        /// placeholder (its parent), as a prefab's part refers up to its model.</summary>
        public static HashSet<string> ParentLinks = new HashSet<string>();
        /// <summary>Animation clip name → the clip as its art has it (length, events); other names get a clip of 1 s.</summary>
        public static Dictionary<string, AnimationClip> Clips = new Dictionary<string, AnimationClip>();
        /// <summary>How deep placeholders of the game's own component types get their fields filled in turn.</summary>
        public static int PlaceholderDepth = 3;
    }

    /// <summary>An object of a scene: its name, its components and the values of their fields or properties ("field" → value;
    /// e.g. "position" places its Transform, "isTrigger" and "size" shape its collider).</summary>
    public sealed class SceneObject
    {
        public string Name;
        public Type[] Components;
        public Dictionary<string, object> Values = new Dictionary<string, object>();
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
        /// <summary>The components of type T on the objects of the loaded scenes, active or not (prefabs left out).</summary>
        public static List<T> FindInScenes<T>() where T : Component
        {
            List<Component> found = new List<Component>();
            foreach (GameObject root in EngineCore.Roots())
                if (!root.m_IsAsset) EngineCore.CollectInChildren(root.transform, typeof(T), true, found, false);
            return found.ConvertAll(c => (T)c);
        }
        /// <summary>Sends OnApplicationPause(paused) to every running script, as Unity does when the app is paused/resumed.</summary>
        public static void SendApplicationPause(bool paused) { EngineCore.SendToAll("OnApplicationPause", paused); }
        /// <summary>Sends OnApplicationFocus(focused) to every running script, as Unity does when the app loses/regains focus.</summary>
        public static void SendApplicationFocus(bool focused) { EngineCore.SendToAll("OnApplicationFocus", focused); }
        /// <summary>Sends OnApplicationQuit to every running script and saves PlayerPrefs.</summary>
        public static void SendApplicationQuit() { EngineCore.SendToAll("OnApplicationQuit", null); PlayerPrefs.Save(); }
    }

    internal static partial class EngineCore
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
            string tag;
            if (AssetTable.Tags.TryGetValue(type, out tag)) go.tag = tag;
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
            // a web request under way is answered before the next frame
            WWW.WaitForPending(10f);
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
                Animations.TickAll();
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
            // objects whose parent is not a running root (e.g. put under a prefab template) end as well
            foreach (GameObject g in s_Objects.ToArray()) DestroyNow(g);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_PendingDestroy.Clear();
            s_SceneRequests.Clear();
            s_ActiveScene = "";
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
            Animations.Reset();
            Social.Reset();
            Screen.sleepTimeout = 0;
            AudioListener.pause = false;
        }
    }
}
