// Stand-in for Unity (not Unity): Animation plays clips that are a length and their events, and AudioSource plays a clip for its length.
// Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public float floatParameter;
        public int intParameter;
        public string stringParameter;

        /// <summary>
        /// A handler whose one parameter has any other type gets the event itself; this stub has no
        /// objectReferenceParameter, which Unity's events carry.
        /// </summary>
        internal object Parameter(Type type) =>
            type == typeof(float) ? floatParameter : type == typeof(int) ? intParameter : type == typeof(string) ? stringParameter : (object)this;
    }

    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public float length { get; set; }
        public void AddEvent(AnimationEvent evt) => events.Add(evt);
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal float time;
        internal bool begun;
        public string name { get; internal set; }
        public float speed { get; set; } = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState playing;
        int plays;

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip, name = newName };

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            playing = state;
            state.time = 0;
            state.begun = false;
            plays++;
            return true;
        }

        public void Stop()
        {
            playing = null;
            plays++;
        }

        public bool isPlaying => playing != null;
        public bool IsPlaying(string name) => playing != null && playing.name == name;

        // Advances the playing clip, sending each event that it passes to its object, and stops it at its end.
        internal void Advance(float deltaTime)
        {
            if (playing == null || deltaTime <= 0) return;
            AnimationState state = playing;
            int play = plays;
            float from = state.time, to = from + deltaTime * state.speed;
            state.time = to;
            foreach (AnimationEvent e in state.clip.events.Where(e => (state.begun ? e.time > from : e.time >= from) && e.time <= to).OrderBy(e => e.time).ToArray())
            {
                gameObject.SendMessage(e.functionName, e);
                if (plays != play || destroyed) return;
            }
            state.begun = true;
            // Every clip stops at its length here; there is no wrap mode, unlike Unity, where a
            // looping state plays on.
            if (to >= state.clip.length) Stop();
        }

        internal override void Cloned()
        {
            states = states.ToDictionary(s => s.Key, s => new AnimationState { clip = s.Value.clip, name = s.Key, speed = s.Value.speed });
            playing = null;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        float left;
        public AudioClip clip;
        public bool mute;

        public void Play() => left = clip ? clip.length : 0;
        public bool isPlaying => left > 0;
        internal void Advance(float seconds) => left -= seconds;
    }
}
