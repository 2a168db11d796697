// Stand-in for Unity's physics types (the engine is not rebuilt): no simulation of forces. Colliders keep their shape;
// Physics.Raycast and OverlapSphere answer from the colliders that exist (as axis-aligned boxes in world space);
// Rigidbody keeps its settings; CharacterController.Move moves its transform and lands on solid colliders below it.
// Trigger events: Triggers.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        /// <summary>
        /// The box stays axis-aligned whatever the rotation, sized by local size times lossyScale,
        /// so a SphereCollider of radius 0.5 is a 1 by 1 by 1 box, corners included, unlike Unity's
        /// real shapes.
        /// </summary>
        internal Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(LocalSize, transform.lossyScale);
                return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override Vector3 LocalCenter { get { return center; } }
        /// <summary>
        /// direction is never read: the long side is always y, while Unity lays a capsule along x,
        /// y or z for direction 0, 1 or 2.
        /// </summary>
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f); } }
    }

    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float slopeLimit { get; set; } = 45f;
        public bool isGrounded { get; private set; } = true;
        public Vector3 velocity { get; private set; }
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f); } }
        /// <summary>Moves by motion; a fall stops on the top of a solid (not trigger) collider that the controller was
        /// above, e.g. the ground, and only then is it grounded. Sideways it passes through.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Bounds before = bounds;
            transform.position += motion;
            // This is the asked-for motion over deltaTime, taken before any landing push, while
            // Unity reports the movement that actually happened.
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            isGrounded = false;
            foreach (Object o in EngineCore.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (c.isTrigger || !c.enabled || !c.gameObject.activeInHierarchy || c.transform.root == transform.root) continue;
                Bounds b = c.bounds, now = bounds;
                if (now.max.x < b.min.x || now.min.x > b.max.x || now.max.z < b.min.z || now.min.z > b.max.z) continue;
                float top = b.max.y;
                if (before.min.y < top - 1e-3f || now.min.y > top + 1e-3f) continue;
                transform.position += new Vector3(0f, top - now.min.y, 0f);
                isGrounded = true;
            }
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float drag { get; set; }
        public float mass { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public void Sleep() { velocity = Vector3.zero; }
        public void WakeUp() { }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        /// <summary>
        /// Velocity changes at once and nothing moves the body by it, while Unity applies the force
        /// in its next physics step; with mass 2, Force mode and fixedDeltaTime 0.02, a force of 10
        /// adds 0.1.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                default: velocity += force / mass * Time.fixedDeltaTime; break;
            }
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct LayerMask
    {
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public int value;
        public static int NameToLayer(string layerName)
        {
            int i = Array.IndexOf(s_Names, layerName);
            // Only these built-in names resolve; any other name, and the empty slot at index 3,
            // give -1, while Unity also resolves layers named in the project.
            return i >= 0 && layerName.Length > 0 ? i : -1;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        static readonly HashSet<long> s_Ignored = new HashSet<long>();

        internal static bool Ignores(Collider a, Collider b) { return s_Ignored.Contains(PairKey(a, b)); }
        internal static long PairKey(Collider a, Collider b)
        {
            long x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? (x << 32) ^ y : (y << 32) ^ x;
        }
        public static void IgnoreCollision(Collider collider1, Collider collider2) { IgnoreCollision(collider1, collider2, true); }
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
        {
            if (collider1 == null || collider2 == null) throw new NullReferenceException("IgnoreCollision: a collider is null");
            if (ignore) s_Ignored.Add(PairKey(collider1, collider2)); else s_Ignored.Remove(PairKey(collider1, collider2));
        }
        internal static void Reset() { s_Ignored.Clear(); }

        static List<Collider> Live(int layerMask)
        {
            List<Collider> l = new List<Collider>();
            foreach (Object o in EngineCore.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (c.enabled && ((1 << c.gameObject.layer) & layerMask) != 0) l.Add(c);
            }
            return l;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> r = new List<Collider>();
            foreach (Collider c in Live(layerMask))
            {
                Bounds b = c.bounds;
                Vector3 lo = b.min, hi = b.max;
                Vector3 p = new Vector3(Mathf.Clamp(position.x, lo.x, hi.x), Mathf.Clamp(position.y, lo.y, hi.y), Mathf.Clamp(position.z, lo.z, hi.z));
                if ((p - position).sqrMagnitude <= radius * radius) r.Add(c);
            }
            return r.ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            if (d.sqrMagnitude == 0f) return false;
            float best = maxDistance;
            bool hit = false;
            foreach (Collider c in Live(layerMask))
            {
                Bounds b = c.bounds;
                // A ray that starts inside a box keeps tmin 0 and hits at distance 0 with a zero
                // normal, while Unity does not detect colliders that contain the ray origin.
                float tmin = 0f, tmax = best;
                int axis = -1; bool ok = true;
                for (int i = 0; i < 3 && ok; i++)
                {
                    float o = origin[i], di = d[i], lo = b.min[i], hi = b.max[i];
                    if (Math.Abs(di) < 1e-9f) { if (o < lo || o > hi) ok = false; continue; }
                    float t1 = (lo - o) / di, t2 = (hi - o) / di;
                    if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                    if (t1 > tmin) { tmin = t1; axis = i; }
                    if (t2 < tmax) tmax = t2;
                    if (tmin > tmax) ok = false;
                }
                if (!ok || tmin > best) continue;
                best = tmin; hit = true;
                Vector3 n = Vector3.zero;
                if (axis >= 0) n[axis] = d[axis] > 0 ? -1f : 1f;
                hitInfo = new RaycastHit { collider = c, distance = tmin, point = origin + d * tmin, normal = n };
            }
            return hit;
        }
    }
}
