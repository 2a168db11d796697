// Stand-in for Unity's trigger events (the engine is not rebuilt): after each fixed step the engine loop checks
// which colliders overlap (as axis-aligned boxes in world space) where one of the two is a trigger and one of
// the two objects has a Rigidbody or a CharacterController (as Unity requires), and sends OnTriggerEnter,
// OnTriggerStay and OnTriggerExit(Collider other) to the scripts on both objects. Pairs told to ignore each
// other through Physics.IgnoreCollision get none.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Triggers
    {
        sealed class Pair { public Collider A, B; }
        static Dictionary<long, Pair> s_Touching = new Dictionary<long, Pair>();

        static bool HasBody(Collider c)
        {
            if (c is CharacterController) return true;
            for (Transform t = c.transform; t != null; t = t.m_Parent)
                if (t.gameObject.GetComponent(typeof(Rigidbody)) != null) return true;
            return false;
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }

        static bool Live(Collider c) { return !c.m_Destroyed && c.enabled && c.gameObject.activeInHierarchy; }

        static void Send(Collider self, Collider other, string message)
        {
            if (!Live(self)) return;
            EngineCore.SendMessageTo(self.gameObject, message, other, true);
            for (Transform t = self.transform.m_Parent; t != null; t = t.m_Parent)
                if (t.gameObject.GetComponent(typeof(Rigidbody)) != null)
                {
                    EngineCore.SendMessageTo(t.gameObject, message, other, true);
                    break;
                }
        }

        internal static void Step()
        {
            List<Collider> cols = new List<Collider>();
            foreach (Object o in EngineCore.FindObjectsOfType(typeof(Collider)))
                if (((Collider)o).enabled) cols.Add((Collider)o);
            Dictionary<long, Pair> now = new Dictionary<long, Pair>();
            List<Pair> entered = new List<Pair>(), stayed = new List<Pair>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (ReferenceEquals(a.gameObject, b.gameObject)) continue;
                    if (!HasBody(a) && !HasBody(b)) continue;
                    if (Physics.Ignores(a, b)) continue;
                    if (!Overlap(a.bounds, b.bounds)) continue;
                    long key = Physics.PairKey(a, b);
                    Pair p = new Pair { A = a, B = b };
                    now[key] = p;
                    (s_Touching.ContainsKey(key) ? stayed : entered).Add(p);
                }
            List<Pair> exited = new List<Pair>();
            foreach (KeyValuePair<long, Pair> kv in s_Touching)
                if (!now.ContainsKey(kv.Key) && Live(kv.Value.A) && Live(kv.Value.B)) exited.Add(kv.Value);
            s_Touching = now;
            foreach (Pair p in entered) { Send(p.A, p.B, "OnTriggerEnter"); Send(p.B, p.A, "OnTriggerEnter"); }
            foreach (Pair p in stayed) { Send(p.A, p.B, "OnTriggerStay"); Send(p.B, p.A, "OnTriggerStay"); }
            foreach (Pair p in exited) { Send(p.A, p.B, "OnTriggerExit"); Send(p.B, p.A, "OnTriggerExit"); }
        }

        internal static void Reset() { s_Touching.Clear(); }
    }
}
