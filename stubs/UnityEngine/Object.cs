// Stand-in for Unity's UnityEngine.Object (the engine is not rebuilt): names, Unity's null semantics on
// destroyed objects, Destroy (end of frame) / DestroyImmediate, DontDestroyOnLoad, Instantiate (copies a
// GameObject with its children and its components' field values) and FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId = 1;
        internal bool m_Destroyed;
        internal bool m_DestroyPending;
        string m_Name;
        /// <summary>
        /// Ids count up from 1 for every object, where Unity gives objects made at run time
        /// negative ids.
        /// </summary>
        int m_InstanceId = s_NextId++;

        public virtual string name
        {
            get { return m_Name ?? string.Empty; }
            set { m_Name = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return m_InstanceId; }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (ReferenceEquals(other, null)) return IsNull(this);
            return !ReferenceEquals(o, null) && this == o;
        }
        public override int GetHashCode() { return m_InstanceId; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineCore.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            EngineCore.DestroyNow(obj);
        }
        /// <summary>
        /// allowDestroyingAssets is ignored here, while Unity refuses to destroy an asset unless it
        /// is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            // The root of the given object's hierarchy is marked, so passing a child keeps its
            // whole tree, while Unity logs a warning for an object that is not a root.
            if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
        }

        public static Object Instantiate(Object original) { return EngineCore.Instantiate(original, null, null, null, false); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return EngineCore.Instantiate(original, position, rotation, null, false); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return EngineCore.Instantiate(original, position, rotation, parent, false); }
        public static Object Instantiate(Object original, Transform parent) { return EngineCore.Instantiate(original, null, null, parent, false); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return EngineCore.Instantiate(original, null, null, parent, instantiateInWorldSpace); }
        public static T Instantiate<T>(T original) where T : Object { return (T)EngineCore.Instantiate(original, null, null, null, false); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)EngineCore.Instantiate(original, position, rotation, null, false); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)EngineCore.Instantiate(original, position, rotation, parent, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)EngineCore.Instantiate(original, null, null, parent, false); }

        public static Object FindObjectOfType(Type type) { return EngineCore.FindObjectOfType(type); }
        public static T FindObjectOfType<T>() where T : Object { return (T)EngineCore.FindObjectOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type type) { return EngineCore.FindObjectsOfType(type).ToArray(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return EngineCore.FindObjectsOfType(typeof(T)).ConvertAll(o => (T)o).ToArray(); }

        // Used by Instantiate for assets that are not GameObjects/Components (materials, textures...).
        internal Object ShallowCopy()
        {
            Object c = (Object)MemberwiseClone(); c.m_InstanceId = s_NextId++; c.m_Destroyed = false; c.m_DestroyPending = false;
            return c;
        }
    }

    public enum HideFlags
    {
        None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
        DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
    }
}
