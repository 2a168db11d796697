// Stand-in for Unity's Resources and TextAsset (the engine is not rebuilt): a TextAsset is read from the
// resources folder (env var UNITY_RESOURCES_PATH, else <app>/Resources), a prefab is built from AssetTable.Prefabs
// as a template GameObject that is not in the scene (Instantiate copies it), and any other asset is a blank
// placeholder of the requested type (an unknown GameObject is an empty template, so the game runs on); LoadAll of an
// art folder that is not here gives one such placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this(string.Empty) { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? string.Empty); }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public byte[] bytes { get { return m_Bytes; } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static string Root
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
                return string.IsNullOrEmpty(p) ? Path.Combine(AppContext.BaseDirectory, "Resources") : p;
            }
        }

        /// <summary>The file for a resource path, with any extension; names match without regard to case, as on the device.</summary>
        static string FindFile(string path)
        {
            string dir = Root;
            string[] parts = path.Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                dir = Match(Directory.Exists(dir) ? Directory.GetDirectories(dir) : new string[0], parts[i], false);
                if (dir == null) return null;
            }
            return Match(Directory.GetFiles(dir), parts[parts.Length - 1], true);
        }

        static string Match(string[] entries, string name, bool dropExtension)
        {
            Array.Sort(entries, StringComparer.Ordinal);
            string loose = null;
            foreach (string e in entries)
            {
                if (e.EndsWith(".meta", StringComparison.Ordinal)) continue;
                string n = Path.GetFileName(e);
                string bare = dropExtension ? Path.GetFileNameWithoutExtension(e) : n;
                if (n == name || bare == name) return e;
                if (loose == null && (string.Equals(n, name, StringComparison.OrdinalIgnoreCase) || string.Equals(bare, name, StringComparison.OrdinalIgnoreCase))) loose = e;
            }
            return loose;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            string key = type.FullName + "|" + path;
            Object o;
            if (s_Cache.TryGetValue(key, out o) && !Object.IsNull(o)) return o;
            o = Make(path, type);
            if (o != null) s_Cache[key] = o;
            return o;
        }

        static Object Make(string path, Type type)
        {
            string name = Path.GetFileName(path);
            bool wantsText = type.IsAssignableFrom(typeof(TextAsset));
            bool wantsGo = type.IsAssignableFrom(typeof(GameObject));
            Type[] comps;
            if (wantsGo && AssetTable.Prefabs.TryGetValue(path, out comps))
            {
                GameObject go = EngineCore.Build(name, comps, true, path);
                // a table entry "<path>/<child>" is a child object of the prefab with that name (e.g. the hero's model)
                foreach (KeyValuePair<string, Type[]> entry in AssetTable.Prefabs)
                    if (entry.Key.StartsWith(path + "/") && entry.Key.IndexOf('/', path.Length + 1) < 0)
                    {
                        GameObject child = EngineCore.Build(entry.Key.Substring(path.Length + 1), entry.Value, true);
                        child.transform.SetParent(go.transform, false);
                        Give(child, entry.Key);
                    }
                Give(go, path);
                return go;
            }
            if (wantsText)
            {
                string file = FindFile(path);
                if (file != null) { TextAsset t = new TextAsset(File.ReadAllBytes(file)); t.name = name; return t; }
                if (type == typeof(TextAsset)) return null;
            }
            if (wantsGo) return EngineCore.Build(name, null, true);
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type)) return null;
            Object asset;
            try { asset = (Object)Activator.CreateInstance(type, true); }
            catch (Exception) { return null; }
            asset.name = name;
            return asset;
        }

        /// <summary>A value entry "<path>/Type.member" is what this prefab (or its child) gives its own component's field or
        /// property (e.g. which kind of enemy a shared AI plays, a collider that is a trigger).</summary>
        static void Give(GameObject go, string path)
        {
            foreach (KeyValuePair<string, object> entry in AssetTable.Values)
                if (entry.Key.StartsWith(path + "/") && entry.Key.IndexOf('/', path.Length + 1) < 0)
                {
                    string[] member = entry.Key.Substring(path.Length + 1).Split('.');
                    foreach (Component c in go.m_Components)
                        for (Type t = c.GetType(); t != null; t = t.BaseType)
                            if (t.Name == member[0])
                            {
                                System.Reflection.FieldInfo f = t.GetField(member[1], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                                if (f != null) f.SetValue(c, entry.Value);
                                else t.GetProperty(member[1])?.SetValue(c, entry.Value);
                            }
                }
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> l = new List<Object>();
            string dir = Path.Combine(Root, path);
            if (Directory.Exists(dir))
            {
                List<string> files = new List<string>(Directory.GetFiles(dir));
                files.Sort(StringComparer.Ordinal);
                foreach (string f in files)
                {
                    if (f.EndsWith(".meta")) continue;
                    Object o = Load(path.TrimEnd('/') + "/" + Path.GetFileNameWithoutExtension(f), systemTypeInstance);
                    if (o != null) l.Add(o);
                }
            }
            // a folder of art that is not here (a texture sequence) holds one blank placeholder, as Load gives for one asset
            else if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
                l.Add(Load(path, systemTypeInstance));
            return l.ToArray();
        }
        public static T[] LoadAll<T>(string path) where T : Object { return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o); }

        public static void UnloadAsset(Object assetToUnload)
        {
            if (ReferenceEquals(assetToUnload, null)) return;
            foreach (KeyValuePair<string, Object> p in new List<KeyValuePair<string, Object>>(s_Cache))
                if (ReferenceEquals(p.Value, assetToUnload)) s_Cache.Remove(p.Key);
        }

        internal static void ResetCache() { s_Cache.Clear(); }
    }
}
