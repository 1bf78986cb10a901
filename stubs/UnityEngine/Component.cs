// Stand-in for Unity's Component, Behaviour and MonoBehaviour: Invoke, coroutines and the
// lifecycle messages that the host's frame (Host) calls by name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } }

        public Transform transform { get { return _gameObject.transform; } }

        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

        public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

        internal override bool IsDead { get { return destroyed || _gameObject == null || _gameObject.destroyed; } }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }

        public bool CompareTag(string tag) { return _gameObject.CompareTag(tag); }

        public void SendMessage(string methodName, object value = null) { _gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    Host.Message(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal readonly List<Host.Invocation> invokes = new List<Host.Invocation>();
        internal readonly List<Host.Routine> routines = new List<Host.Routine>();

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new Host.Invocation { method = methodName, remaining = time, rate = -1 });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // A repeatRate of 0 or less gives a single call here, because Host.Frame drops such an
            // invocation once it runs, whereas Unity rejects a repeat rate that small with an
            // error.
            invokes.Add(new Host.Invocation { method = methodName, remaining = time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            foreach (Host.Invocation i in invokes) i.cancelled = true;
            invokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            foreach (Host.Invocation i in invokes) if (i.method == methodName) i.cancelled = true;
            invokes.RemoveAll(i => i.method == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return invokes.Exists(i => i.method == methodName);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var routine = Host.Call(this, methodName, null) as IEnumerator;
            return routine == null ? null : Start(routine, methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Start(routine, null);
        }

        Coroutine Start(IEnumerator routine, string methodName)
        {
            // The routine starts even when the object is inactive, whereas Unity logs an error and
            // starts no coroutine on an inactive GameObject.
            var r = new Host.Routine { routine = routine, method = methodName };
            routines.Add(r);
            Host.Step(this, r);
            return new Coroutine();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Host.Routine r in routines) if (r.method == methodName) r.done = true;
            routines.RemoveAll(r => r.method == methodName);
        }

        public void StopAllCoroutines()
        {
            foreach (Host.Routine r in routines) r.done = true;
            routines.Clear();
        }
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
