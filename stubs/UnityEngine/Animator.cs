// Stand-in for Unity's UnityEngine.Animator: states are clips the host adds (AddClip), each with a
// length and animation events (a method name sent like SendMessage at its time). The first clip added
// is the default state, entered when the object starts. Each frame the current state's time advances
// by deltaTime * speed and the events passed are sent; a looping state repeats, a non-looping one
// returns to the default state when its length has passed.
// Plain rules: Play(x) enters state x unless it is already the current one; SetTrigger(x) enters
// state x (anew) if there is one; SetBool(x, true) plays state x if there is one. Otherwise the
// parameters are only stored. Unknown states are ignored.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        sealed class Clip
        {
            public string state; public float length; public bool loop; public (float time, string method)[] events;
        }

        List<Clip> clips = new List<Clip>();  // copied on Instantiate (a new list of the same clips)
        public float speed = 1f;
        [NonSerialized] Clip current;
        [NonSerialized] float stateTime;
        [NonSerialized] bool fresh;
        [NonSerialized] int entries;
        [NonSerialized] Dictionary<string, object> parameters = new Dictionary<string, object>();

        // For the host: a state of this animator, with its events (time in seconds, method name).
        public void AddClip(string state, float length, bool loop, params (float time, string method)[] events)
        {
            clips.Add(new Clip { state = state, length = length, loop = loop, events = events.OrderBy(e => e.time).ToArray() });
        }

        public void Play(string stateName)
        {
            Clip c = clips.Find(k => k.state == stateName);
            if (c != null && c != current) Enter(c);
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
            Clip c = clips.Find(k => k.state == name);
            if (c != null) Enter(c);
        }

        public void SetBool(string name, bool value) { parameters[name] = value; if (value) Play(name); }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }

        void Enter(Clip c) { current = c; stateTime = 0f; fresh = true; entries++; }

        const float Slack = 1e-4f;  // against float sums such as 5 x 0.02 < 0.1

        internal void Advance(float deltaTime)
        {
            if (clips.Count == 0) return;
            if (current == null) Enter(clips[0]);
            float to = stateTime + deltaTime * speed;
            if (to <= stateTime) return;
            Clip clip = current;
            float from = stateTime;
            for (int laps = 0; laps < 100; laps++)
            {
                bool fromIncluded = fresh;
                fresh = false;
                bool ends = to >= clip.length - Slack;
                if (!Fire(clip, from, ends ? clip.length : to, fromIncluded)) return;
                if (!ends) { stateTime = to; return; }
                if (!clip.loop || clip.length <= 0f) { Enter(clips[0]); return; }
                to = Math.Max(0f, to - clip.length);
                from = 0f;
                fresh = true;
            }
        }

        // Sends the events in (from, to] (or [from, to]), with the same slack at both ends so that an event
        // is sent once; false when the state changed or the object went.
        bool Fire(Clip clip, float from, float to, bool fromIncluded)
        {
            int entered = entries;
            foreach (var e in clip.events)
            {
                if ((fromIncluded ? e.time < from : e.time <= from + Slack) || e.time > to + Slack) continue;
                if (destroyed || go.destroyed || !go.ActiveInHierarchy) return false;
                if (!EngineLoop.Dispatch(go, e.method, null))
                    Debug.LogError("AnimationEvent '" + e.method + "' on animation '" + clip.state + "' has no receiver! Are you missing a component?");
                if (entries != entered) return false;
            }
            return true;
        }
    }
}
