// Stand-in for PlayMaker's FSM variables (HutongGames.PlayMaker): named Vector3, float and GameObject variables with .Value.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class FsmVector3
    {
        public Vector3 Value;
    }

    public class FsmFloat
    {
        public float Value;
    }

    public class FsmGameObject
    {
        public GameObject Value;
    }

    // One FSM instance's variables, floats starting from the graph's defaults; a name the graph
    // does not declare is made on first use with the type's default value.
    public class FsmVariables
    {
        readonly FsmGraph _graph;
        readonly Dictionary<string, FsmVector3> _vector3s = new Dictionary<string, FsmVector3>();
        readonly Dictionary<string, FsmFloat> _floats = new Dictionary<string, FsmFloat>();
        readonly Dictionary<string, FsmGameObject> _gameObjects = new Dictionary<string, FsmGameObject>();

        public FsmVariables(FsmGraph graph)
        {
            _graph = graph;
        }

        public FsmVector3 GetFsmVector3(string name)
        {
            FsmVector3 v;
            if (!_vector3s.TryGetValue(name, out v)) v = _vector3s[name] = new FsmVector3();
            return v;
        }

        public FsmFloat GetFsmFloat(string name)
        {
            FsmFloat v;
            if (!_floats.TryGetValue(name, out v))
            {
                float value;
                if (_graph == null || !_graph.floats.TryGetValue(name, out value)) value = 0;
                v = _floats[name] = new FsmFloat { Value = value };
            }
            return v;
        }

        public FsmGameObject FindFsmGameObject(string name)
        {
            FsmGameObject v;
            if (!_gameObjects.TryGetValue(name, out v)) v = _gameObjects[name] = new FsmGameObject();
            return v;
        }
    }
}
