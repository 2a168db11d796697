// Stand-in for Unity's legacy Animation and AnimationState (the engine is not rebuilt): clips are known by name
// (a name first asked for gets a clip of 1 s); Play/CrossFade start one, and it reports playing until its length
// of game time has passed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public sealed class AnimationState
    {
        internal Animation m_Owner;
        internal float m_StartedAt = -1f;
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
            s.enabled = true;
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public void Stop() { foreach (AnimationState s in m_States.Values) { s.m_StartedAt = -1f; s.enabled = false; } }
        public void Stop(string name) { AnimationState s; if (name != null && m_States.TryGetValue(name, out s)) { s.m_StartedAt = -1f; s.enabled = false; } }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }
    }
}
