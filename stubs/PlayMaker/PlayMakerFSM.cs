// Stand-in for PlayMaker's PlayMakerFSM component: runs the FsmGraph the host gives the prefab, with variables per instance.
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    // Shared prefab data (Instantiate copies the reference); the variables and the active state
    // belong to each component.
    public FsmGraph graph;

    FsmVariables _variables;
    string _active;
    bool _started;

    // Made on first use from the graph's defaults, so a caller can set them before Start.
    public FsmVariables FsmVariables
    {
        get
        {
            if (_variables == null) _variables = new FsmVariables(graph);
            return _variables;
        }
    }

    public string ActiveStateName { get { return _active ?? ""; } }

    // Follows the transition for the event from the active state (or from any state); an event
    // with no transition, or sent before the FSM started, changes nothing.
    public void SendEvent(string eventName)
    {
        if (!_started || graph == null) return;
        string to = graph.Target(_active, eventName);
        if (to != null) Enter(to);
    }

    void Start()
    {
        Begin();
    }

    void Update()
    {
        Begin();
        if (graph == null || _active == null) return;
        FsmState state = graph.Find(_active);
        if (state != null && state.onUpdate != null) state.onUpdate(this);
    }

    void Begin()
    {
        if (_started) return;
        _started = true;
        if (graph != null && graph.startState != null) Enter(graph.startState);
    }

    void Enter(string name)
    {
        _active = name;
        FsmState state = graph.Find(name);
        if (state != null && state.onEnter != null) state.onEnter(this);
    }
}
