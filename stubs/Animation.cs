// Stand-in for the Unity engine's legacy animation (UnityEngine.Animation), not Unity itself:
// it keeps which clips play, on which layer, and draws nothing. A clip plays until it is stopped.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Component, IEnumerable
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>The state of the named clip; a clip is known from its first use.</summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState state))
                    states[name] = state = new AnimationState { name = name };
                return state;
            }
        }

        /// <summary>Plays the clip and stops the others of its layer.</summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            foreach (AnimationState other in states.Values)
                if (other.layer == state.layer)
                    other.enabled = false;
            state.enabled = true;
            return true;
        }

        /// <summary>With PlayMode.StopAll, stops every clip and plays this one.</summary>
        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            Stop();
            this[animation].enabled = true;
        }

        public void Stop()
        {
            foreach (AnimationState state in states.Values)
                state.enabled = false;
        }

        public void Stop(string name)
        {
            this[name].enabled = false;
        }

        public bool IsPlaying(string name)
        {
            return states.TryGetValue(name, out AnimationState state) && state.enabled;
        }

        public IEnumerator GetEnumerator()
        {
            return states.Values.GetEnumerator();
        }
    }

    public class AnimationState
    {
        public string name;
        public bool enabled;
        public WrapMode wrapMode;
        public float speed = 1;
        public int layer;
    }

    public class AnimationClip : Object
    {
    }

    public enum WrapMode
    {
        Default,
        Once,
        Loop
    }

    public enum PlayMode
    {
        StopSameLayer,
        StopAll
    }
}
