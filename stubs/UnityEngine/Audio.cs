// Stand-in for Unity's audio types (the engine is not rebuilt): nothing is heard; AudioSource keeps its settings
// and reports a clip as playing until the clip's length (default 1 s of game time) has passed.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }

    public class AudioSource : Behaviour
    {
        float m_StartedAt = -1f;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public float dopplerLevel { get; set; } = 1f;
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public bool isPlaying
        {
            get
            {
                if (m_StartedAt < 0f || clip == null) return false;
                if (loop) return true;
                return Time.time - m_StartedAt < clip.length;
            }
        }
        public void Play() { m_StartedAt = Time.time; }
        public void Stop() { m_StartedAt = -1f; }
    }
}
