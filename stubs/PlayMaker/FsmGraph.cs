// Stand-in for a PlayMaker FSM graph (HutongGames.PlayMaker), which is prefab data: states with enter and per-frame actions, event transitions and float defaults, built by the host.
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
    public class FsmState
    {
        public string name;
        public System.Action<PlayMakerFSM> onEnter;
        public System.Action<PlayMakerFSM> onUpdate;
    }

    public class FsmTransition
    {
        // null: from any state.
        public string from;
        public string eventName;
        public string to;
    }

    public class FsmGraph
    {
        public string startState;
        public List<FsmState> states = new List<FsmState>();
        public List<FsmTransition> transitions = new List<FsmTransition>();
        public Dictionary<string, float> floats = new Dictionary<string, float>();

        // Adds a state; the first one added is the start state unless startState is set.
        public FsmGraph State(string name, System.Action<PlayMakerFSM> onEnter = null, System.Action<PlayMakerFSM> onUpdate = null)
        {
            states.Add(new FsmState { name = name, onEnter = onEnter, onUpdate = onUpdate });
            if (startState == null) startState = name;
            return this;
        }

        // from null: the event leads to `to` from any state (a transition from the active state
        // is tried first).
        public FsmGraph Transition(string from, string eventName, string to)
        {
            transitions.Add(new FsmTransition { from = from, eventName = eventName, to = to });
            return this;
        }

        public FsmGraph AddFloat(string name, float value)
        {
            floats[name] = value;
            return this;
        }

        internal FsmState Find(string name)
        {
            foreach (FsmState s in states) if (s.name == name) return s;
            return null;
        }

        internal string Target(string from, string eventName)
        {
            foreach (FsmTransition t in transitions) if (t.from != null && t.from == from && t.eventName == eventName) return t.to;
            foreach (FsmTransition t in transitions) if (t.from == null && t.eventName == eventName) return t.to;
            return null;
        }
    }
}
