// Stand-in for the Unity engine (UnityEngine.AnimationCurve/Keyframe, Animation/AnimationState/AnimationClip):
// curves interpolate their keys (cubic Hermite); an Animation plays its clip's timeline against Time.time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// AnimationCurve keeps its keys sorted by time and evaluates by cubic Hermite between the pair
    /// of keys around the given time. Animation keeps one AnimationState per clip name, and Play
    /// runs only the default clip's state, whose time advances with Time.time times speed.
    /// </summary>
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float zTime, float zValue) : this(zTime, zValue, 0f, 0f) { }
        public Keyframe(float zTime, float zValue, float zInTangent, float zOutTangent) { time = zTime; value = zValue; inTangent = zInTangent; outTangent = zOutTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private Keyframe[] curveKeys;

        public AnimationCurve(params Keyframe[] zKeys)
        {
            curveKeys = (Keyframe[])(zKeys ?? new Keyframe[0]).Clone();
            Array.Sort(curveKeys, (zA, zB) => zA.time.CompareTo(zB.time));
        }

        public Keyframe[] keys { get => (Keyframe[])curveKeys.Clone(); set => curveKeys = new AnimationCurve(value).curveKeys; }
        public int length => curveKeys.Length;

        public static AnimationCurve Linear(float zTimeStart, float zValueStart, float zTimeEnd, float zValueEnd)
        {
            float slope = zTimeEnd != zTimeStart ? (zValueEnd - zValueStart) / (zTimeEnd - zTimeStart) : 0f;
            return new AnimationCurve(new Keyframe(zTimeStart, zValueStart, slope, slope), new Keyframe(zTimeEnd, zValueEnd, slope, slope));
        }

        public static AnimationCurve EaseInOut(float zTimeStart, float zValueStart, float zTimeEnd, float zValueEnd) =>
            new AnimationCurve(new Keyframe(zTimeStart, zValueStart), new Keyframe(zTimeEnd, zValueEnd));

        // Outside the keys the curve holds its end values.
        public float Evaluate(float zTime)
        {
            if (curveKeys.Length == 0) return 0f;
            if (zTime <= curveKeys[0].time) return curveKeys[0].value;
            Keyframe last = curveKeys[curveKeys.Length - 1];
            if (zTime >= last.time) return last.value;
            int i = 1;
            while (curveKeys[i].time < zTime) i++;
            Keyframe k0 = curveKeys[i - 1], k1 = curveKeys[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k1.value;
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
            float s = (zTime - k0.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * dt * k0.outTangent
                + (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
        }
    }

    public class AnimationClip : Object
    {
        /// <summary>
        /// length is settable here; Unity's AnimationClip.length is read-only.
        /// </summary>
        public float length { get; set; }
    }

    public class AnimationState
    {
        private float startTime, startRealTime;
        internal bool playing;
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public float length => clip != null ? clip.length : 0f;

        public float time
        {
            get => playing ? startTime + (Time.time - startRealTime) * speed : startTime;
            set { startTime = value; startRealTime = Time.time; }
        }

        public float normalizedTime
        {
            get => length > 0f ? time / length : 1f;
            set => time = value * length;
        }

        internal bool IsRunning => playing && (speed >= 0f ? time < length : time > 0f);
    }

    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> states = new List<AnimationState>();
        private AnimationClip defaultClip;

        public Animation() { clip = new AnimationClip { name = "" }; }

        // A scene's Animation names its clip; a new one here has an empty clip (length 0).
        public AnimationClip clip
        {
            get => defaultClip;
            set { defaultClip = value; if (value != null) GetOrAdd(value); }
        }

        public AnimationState this[string zName] => states.Find(zS => zS.name == zName);

        private AnimationState GetOrAdd(AnimationClip zClip)
        {
            AnimationState state = this[zClip.name];
            if (state == null)
            {
                state = new AnimationState { clip = zClip, name = zClip.name };
                states.Add(state);
            }
            return state;
        }

        public bool isPlaying => states.Exists(zS => zS.IsRunning);
        public bool IsPlaying(string zName) { AnimationState state = this[zName]; return state != null && state.IsRunning; }

        public bool Play()
        {
            if (defaultClip == null) return false;
            AnimationState state = GetOrAdd(defaultClip);
            float from = state.time;
            foreach (AnimationState other in states) other.playing = other == state;
            state.time = from;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState state in states) { state.playing = false; state.time = 0f; }
        }

        public void Rewind()
        {
            foreach (AnimationState state in states) state.time = 0f;
        }

        /// <summary>
        /// Sample does nothing here, whereas Unity applies the current animation state to the
        /// objects.
        /// </summary>
        public void Sample() { }

        public IEnumerator GetEnumerator() => states.GetEnumerator();
    }
}
