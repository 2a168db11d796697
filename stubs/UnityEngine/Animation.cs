// Stand-in for Unity's legacy Animation and AnimationState (the engine is not rebuilt): clips are known by name
// (a name first asked for gets a clip of 1 s, with the events AssetTable.ClipEvents gives that name); Play/CrossFade
// start one, and it reports playing until its length of game time has passed. A clip's events are sent, as Unity
// does, to the scripts on the Animation's object when the playing clip's time passes them (after Update).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public int intParameter { get; set; }
        public float floatParameter { get; set; }
        public string stringParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }

    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
        public float length { get; set; } = 1f;
        public AnimationEvent[] events { get { return m_Events.ToArray(); } set { m_Events.Clear(); m_Events.AddRange(value); } }
        public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
    }

    public sealed class AnimationState
    {
        internal Animation m_Owner;
        internal float m_StartedAt = -1f;
        internal float m_EventsUpTo = -1f;
        internal AnimationState(Animation owner, AnimationClip clip, string name) { m_Owner = owner; this.clip = clip; this.name = name; }
        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public int layer { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public bool enabled { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float time
        {
            get { return m_StartedAt < 0f ? 0f : (Time.time - m_StartedAt) * speed; }
            set { m_StartedAt = Time.time - (speed != 0f ? value / speed : 0f); }
        }
        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }
        internal bool Playing
        {
            get
            {
                if (m_StartedAt < 0f) return false;
                return speed == 0f || time < length;
            }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; }

        AnimationState State(string name)
        {
            if (name == null) return null;
            AnimationState s;
            if (!m_States.TryGetValue(name, out s))
            {
                AnimationClip c = clip != null && clip.name == name ? clip : new AnimationClip { name = name };
                AnimationEvent[] given;
                if (c.m_Events.Count == 0 && AssetTable.ClipEvents.TryGetValue(name, out given)) c.events = given;
                s = new AnimationState(this, c, name);
                m_States[name] = s;
            }
            return s;
        }

        public AnimationState this[string name] { get { return State(name); } }
        public AnimationClip GetClip(string name) { AnimationState s = State(name); return s != null ? s.clip : null; }

        public bool isPlaying { get { foreach (AnimationState s in m_States.Values) if (s.Playing) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s; return name != null && m_States.TryGetValue(name, out s) && s.Playing; }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = State(animation);
            if (s == null) return false;
            foreach (AnimationState o in m_States.Values)
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.m_StartedAt = -1f; o.enabled = false; }
            s.m_StartedAt = Time.time;
            s.m_EventsUpTo = -1f;
            s.enabled = true;
            if (s.clip.m_Events.Count > 0) Animations.Track(this);
            return true;
        }

        /// <summary>Sends the events of each playing clip whose time has come since the last frame.</summary>
        internal void FireEvents()
        {
            foreach (AnimationState s in new List<AnimationState>(m_States.Values))
            {
                if (!s.enabled || s.m_StartedAt < 0f) continue;
                float from = s.m_EventsUpTo, to = Mathf.Min(s.time, s.length);
                s.m_EventsUpTo = to;
                foreach (AnimationEvent e in s.clip.events)
                    if (e.time > from && e.time <= to && s.m_StartedAt >= 0f && !m_Destroyed)
                    {
                        object arg = e.objectReferenceParameter != null ? e.objectReferenceParameter : e.stringParameter != null ? e.stringParameter
                            : e.floatParameter != 0f ? (object)e.floatParameter : e.intParameter;
                        EngineCore.SendMessageTo(gameObject, e.functionName, arg, true);
                    }
            }
        }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public void Stop() { foreach (AnimationState s in m_States.Values) { s.m_StartedAt = -1f; s.enabled = false; } }
        public void Stop(string name) { AnimationState s; if (name != null && m_States.TryGetValue(name, out s)) { s.m_StartedAt = -1f; s.enabled = false; } }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }
    }

    internal static class Animations
    {
        static readonly List<Animation> s_Playing = new List<Animation>();
        internal static void Track(Animation a) { if (!s_Playing.Contains(a)) s_Playing.Add(a); }
        internal static void TickAll()
        {
            s_Playing.RemoveAll(a => a.m_Destroyed);
            foreach (Animation a in s_Playing.ToArray())
                if (a.isActiveAndEnabled) a.FireEvents();
        }
        internal static void Reset() { s_Playing.Clear(); }
    }
}
