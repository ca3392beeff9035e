// Stand-in for UnityEngine.Animator: states with a length, a next state and clip events, given by the start program.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
    }

    /// <summary>One state of a controller: its clip's length, the state that follows it (or a loop) and its events.</summary>
    public class AnimatorClipState
    {
        public string name;
        public float length;
        public string next;
        public bool loop;
        public readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public AnimatorClipState Event(float time, string function, int intParameter = 0)
        {
            events.Add(new AnimationEvent { time = time, functionName = function, intParameter = intParameter });
            return this;
        }
    }

    public class RuntimeAnimatorController : Object
    {
        public string defaultState;
        public readonly Dictionary<string, AnimatorClipState> states = new Dictionary<string, AnimatorClipState>();
        /// <summary>Trigger transitions: (from state or null for any state, trigger) to state.</summary>
        public readonly List<KeyValuePair<string, string>> triggers = new List<KeyValuePair<string, string>>();
        public readonly List<string> triggerTargets = new List<string>();

        public AnimatorClipState State(string name, float length, string next = null, bool loop = false)
        {
            var s = new AnimatorClipState { name = name, length = length, next = next, loop = loop };
            states[name] = s;
            if (defaultState == null) defaultState = name;
            return s;
        }
        public void Trigger(string from, string trigger, string to)
        {
            triggers.Add(new KeyValuePair<string, string>(from, trigger));
            triggerTargets.Add(to);
        }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public AnimatorUpdateMode updateMode { get; set; }
        readonly HashSet<string> setTriggers = new HashSet<string>();
        AnimatorClipState current;
        float time;
        bool firedEnd;

        internal override void EngineEnable()
        {
            setTriggers.Clear();
            Enter(runtimeAnimatorController == null ? null : runtimeAnimatorController.defaultState);
        }

        void Enter(string state)
        {
            current = null;
            if (state != null && runtimeAnimatorController != null) runtimeAnimatorController.states.TryGetValue(state, out current);
            if (state != null && current == null) Debug.Write("Animator has no state " + state, LogType.Warning, System.Environment.StackTrace);
            time = 0;
            firedEnd = false;
        }

        /// <summary>
        /// Restarts from 0 even when the state is already playing; Unity's Play without a time
        /// leaves a playing state at its time.
        /// </summary>
        public void Play(string stateName) { Enter(stateName); }
        public void SetTrigger(string name) { setTriggers.Add(name); }

        internal override void EngineTick()
        {
            if (runtimeAnimatorController == null) return;
            var c = runtimeAnimatorController;
            for (int i = 0; i < c.triggers.Count; i++)
            {
                var t = c.triggers[i];
                if (setTriggers.Contains(t.Value) && (t.Key == null || (current != null && current.name == t.Key)))
                {
                    setTriggers.Remove(t.Value);
                    // The transition is taken at once with no blend or exit time, which Unity's
                    // transitions can have.
                    Enter(c.triggerTargets[i]);
                    break;
                }
            }
            if (current == null) return;
            // AnimatePhysics counts as Normal here, so it does not step with physics as in Unity.
            float dt = updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
            float from = time;
            time += dt;
            var state = current;
            foreach (var e in state.events.Where(e => e.time >= from && (e.time < time || (time >= state.length && e.time <= state.length && !firedEnd))).ToList())
            {
                if (current != state || !gameObject.activeInHierarchy) return;
                gameObject.SendMessage(e.functionName, e);
            }
            if (current != state || time < state.length) return;
            firedEnd = true;
            if (state.next != null) { float over = time - state.length; Enter(state.next); time = over; }
            else if (state.loop) { time -= state.length; firedEnd = false; }
            else time = state.length;
        }
    }
}
