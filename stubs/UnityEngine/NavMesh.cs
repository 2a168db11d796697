// Stand-in for Unity 5's NavMeshAgent (the engine is not rebuilt): no navigation mesh; SetDestination stores the
// destination and the agent walks its transform straight toward it at `speed` each frame until it is within
// stoppingDistance; Stop/Resume pause and continue. The mesh lies on the top of the ground (the colliders tagged
// "ground"): an enabled agent over it, pushed under it or placed above it, is put back on it, as Unity keeps an
// agent's object on the mesh.
namespace UnityEngine
{
    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

    public class NavMeshAgent : Behaviour
    {
        bool m_HasPath;
        bool m_Stopped;
        public Vector3 destination { get; set; }
        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float baseOffset { get; set; }
        public int avoidancePriority { get; set; } = 50;
        public Vector3 velocity { get; set; }
        public bool hasPath { get { return m_HasPath; } }
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            m_HasPath = true;
            NavMeshAgents.Track(this);
            return true;
        }
        public void Stop() { m_Stopped = true; velocity = Vector3.zero; }
        public void Resume() { m_Stopped = false; }

        internal void Tick()
        {
            if (isActiveAndEnabled) KeepOnMesh();
            if (!m_HasPath || m_Stopped || !isActiveAndEnabled) { velocity = Vector3.zero; return; }
            Vector3 pos = transform.position;
            Vector3 to = destination - pos;
            to.y = 0f;
            float dist = to.magnitude;
            if (dist <= Mathf.Max(stoppingDistance, 0.01f)) { velocity = Vector3.zero; if (dist <= 0.01f) m_HasPath = false; return; }
            float step = Mathf.Min(speed * Time.deltaTime, dist - stoppingDistance);
            if (step <= 0f) { velocity = Vector3.zero; return; }
            Vector3 dir = to / dist;
            transform.position = pos + dir * step;
            velocity = Time.deltaTime > 0f ? dir * (step / Time.deltaTime) : Vector3.zero;
            transform.rotation = Quaternion.LookRotation(dir);
        }

        void KeepOnMesh()
        {
            Vector3 pos = transform.position;
            foreach (Object o in EngineCore.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (c.gameObject.tag != "ground" || !c.enabled) continue;
                Bounds b = c.bounds;
                if (pos.x >= b.min.x && pos.x <= b.max.x && pos.z >= b.min.z && pos.z <= b.max.z && pos.y != b.max.y)
                    transform.position = pos = new Vector3(pos.x, b.max.y, pos.z);
            }
        }
    }

    internal static class NavMeshAgents
    {
        static readonly System.Collections.Generic.List<NavMeshAgent> s_Agents = new System.Collections.Generic.List<NavMeshAgent>();
        internal static void Track(NavMeshAgent a) { if (!s_Agents.Contains(a)) s_Agents.Add(a); }
        internal static void TickAll()
        {
            s_Agents.RemoveAll(a => a.m_Destroyed);
            foreach (NavMeshAgent a in s_Agents.ToArray()) a.Tick();
        }
        internal static void Reset() { s_Agents.Clear(); }
    }
}
