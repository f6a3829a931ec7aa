// A stand-in for the Unity engine: animation, sound, particle and text components holding only their values.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float speed = 1, time, length;
        internal bool playing;

        public float normalizedTime
        {
            get => time / length;
            set => time = value * length;
        }
    }

    /// <summary>Plays a clip forward or backward by its speed while its time is inside 0..length.</summary>
    public class Animation : Component
    {
        public AnimationClip clip;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states[name];

        public bool isPlaying => states.Values.Any(s => s.playing);

        public void AddClip(AnimationClip clip, string name)
        {
            states[name] = new AnimationState { length = clip.length };
            if (this.clip == null) this.clip = clip;
        }

        public void Play() => Play(clip.name);

        public void Play(string name) => states[name].playing = true;

        internal void Advance(float dt)
        {
            foreach (var s in states.Values.Where(s => s.playing))
            {
                s.time += s.speed * dt;
                if (s.time < 0 || s.time > s.length)
                {
                    s.playing = false;
                    s.time = 0;
                }
            }
        }

        internal override Component Copy()
        {
            var copy = (Animation)base.Copy();
            copy.states = states.ToDictionary(p => p.Key, p => new AnimationState { speed = p.Value.speed, time = p.Value.time, length = p.Value.length });
            return copy;
        }
    }

    public class Animator : Component
    {
        HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name) => triggers.Add(name);

        public void ResetTrigger(string name) => triggers.Remove(name);

        public bool GetBool(string name) => triggers.Contains(name);
    }

    /// <summary>
    /// Only volume is kept here, with no clip or playback, unlike Unity's AudioSource.
    /// </summary>
    public class AudioSource : Component
    {
        public float volume = 1;
    }

    /// <summary>Alive for its duration after it is made.</summary>
    public class ParticleSystem : Component
    {
        public float duration;
        float made = Time.time;

        /// <summary>
        /// withChildren is ignored and no particles exist here, so the system counts as alive for
        /// duration seconds after it is made or cloned. Unity's IsAlive reports whether particles
        /// remain.
        /// </summary>
        public bool IsAlive(bool withChildren) => Time.time - made < duration;

        internal override Component Copy()
        {
            var copy = (ParticleSystem)base.Copy();
            copy.made = Time.time;
            return copy;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1);
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
        public float eventAlphaThreshold;
    }
}
