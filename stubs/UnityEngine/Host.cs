// Stand-in for the Unity player loop: the host program registers a builder per scene and calls
// Frame to run one frame (Start, Update, Invoke, coroutines, tweens, physics, triggers, destroys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Invocation
        {
            public string method;
            public float remaining;
            public float rate;
            public bool cancelled;
        }

        internal sealed class Routine
        {
            public IEnumerator routine;
            public string method;
            public float wait;
            public bool done;
            public int frame;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static int frameCount;
        internal static bool building;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        // Live root objects in creation order.
        public static List<GameObject> Roots
        {
            get { return objects.FindAll(go => go.transform.parent == null && !go.destroyed); }
        }

        // Marks a built object as a prefab asset: it never runs, and Instantiate makes live copies.
        public static GameObject MakePrefab(GameObject go)
        {
            Unregister(go);
            go.isAsset = true;
            return go;
        }

        internal static IEnumerable<GameObject> All()
        {
            var stack = new Stack<Transform>();
            List<GameObject> roots = Roots;
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        internal static IEnumerable<Collider2D> Colliders2D()
        {
            foreach (GameObject go in All())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is Collider2D box && box._enabled && !box.destroyed) yield return box;
                }
            }
        }

        internal static void Register(GameObject go)
        {
            if (!objects.Contains(go)) objects.Add(go);
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour mb && !behaviours.Contains(mb)) behaviours.Add(mb);
            }
            foreach (Transform child in go.transform.children) Register(child.gameObject);
        }

        static void Unregister(GameObject go)
        {
            objects.Remove(go);
            foreach (Component c in go.components) if (c is MonoBehaviour mb) behaviours.Remove(mb);
            foreach (Transform child in go.transform.children) Unregister(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.awoken || mb.IsDead) return;
            mb.awoken = true;
            Message(mb, "Awake");
            if (mb._enabled && mb.gameObject.activeInHierarchy) Message(mb, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || !go.activeInHierarchy) continue;
                if (!mb.awoken) Wake(mb);
                else if (mb._enabled) Message(mb, "OnEnable");
            }
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || !mb.awoken) continue;
                mb.StopAllCoroutines();
                if (mb._enabled) Message(mb, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod) { found = m; break; }
                }
            }
            methods[(type, name)] = found;
            return found;
        }

        internal static object Message(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return null;
            object result = Run(mb, m, m.GetParameters().Length == 0 ? null : new[] { arg });
            // An Awake that returns IEnumerator also runs as a coroutine here, whereas Unity lets
            // Start be a coroutine but rejects Awake declared as one.
            if (result is IEnumerator routine && (name == "Start" || name == "Awake")) mb.StartCoroutine(routine);
            return result;
        }

        internal static void Send(MonoBehaviour mb, string name, object arg) { Message(mb, name, arg); }

        internal static object Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null)
            {
                Console.WriteLine("error: " + mb.GetType().Name + " has no method " + name);
                return null;
            }
            return Run(mb, m, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        static object Run(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, mb.GetType().Name + "." + m.Name);
                return null;
            }
        }

        // Unity logs an exception thrown by a script and goes on with the frame.
        public static void Report(Exception e, string where)
        {
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message + " in " + where);
        }

        internal static void Step(MonoBehaviour mb, Routine r)
        {
            bool more;
            r.frame = frameCount;
            try { more = r.routine.MoveNext(); }
            catch (Exception e) { Report(e, mb.GetType().Name + " coroutine"); more = false; }
            if (!more)
            {
                r.done = true;
                mb.routines.Remove(r);
                return;
            }
            // Any other yielded value, including a Coroutine from StartCoroutine, waits exactly
            // one frame here, whereas Unity waits for a yielded Coroutine to finish.
            r.wait = r.routine.Current is WaitForSeconds w ? w.seconds : 0;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.destroyed) return;
                if (go.activeInHierarchy) Deactivate(go);
                Kill(go);
                if (go.transform._parent != null) go.transform._parent.children.Remove(go.transform);
                go.transform._parent = null;
            }
            else if (obj is Component c && !c.destroyed)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb._enabled && mb.gameObject.activeInHierarchy) Message(mb, "OnDisable");
                    Message(mb, "OnDestroy");
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void Kill(GameObject go)
        {
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.awoken) Message(mb, "OnDestroy");
                    mb.CancelInvoke();
                    mb.StopAllCoroutines();
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        // Does what waits for the end of the frame now: due destroys and a requested scene load.
        public static void Flush()
        {
            while (true)
            {
                Billing.Deliver();
                foreach (var pair in destroys.ToArray())
                {
                    if (pair.Value <= Time.time)
                    {
                        destroys.Remove(pair);
                        if (pair.Key) DestroyNow(pair.Key);
                    }
                }
                if (pendingScene != null)
                {
                    string name = pendingScene;
                    pendingScene = null;
                    Load(name);
                }
                // New scripts start before anything else happens to them, as before Unity's next frame.
                StartPending();
                if (pendingScene == null) return;
            }
        }

        static void StartPending()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (Live(mb) && !mb.started)
                {
                    mb.started = true;
                    Message(mb, "Start");
                }
            }
        }

        static void Load(string name)
        {
            Console.WriteLine("scene: " + name);
            foreach (GameObject root in Roots) if (!root.keep) DestroyNow(root);
            destroys.RemoveAll(pair => !pair.Key);
            Time.timeSinceLevelLoad = 0;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Console.WriteLine("error: no scene " + name);
                return;
            }
            building = true;
            try { build(); }
            catch (Exception e) { Report(e, "scene " + name); }
            finally { building = false; }
            foreach (GameObject go in new List<GameObject>(All()))
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray()) if (go.activeInHierarchy) Wake(c);
            }
        }

        static bool Live(MonoBehaviour mb)
        {
            return !mb.IsDead && mb.awoken && mb._enabled && mb.gameObject.activeInHierarchy;
        }

        public static void Frame(float dt)
        {
            float scaled = dt * Time.timeScale;
            frameCount++;
            Time.deltaTime = scaled;
            Time.time += scaled;
            Time.timeSinceLevelLoad += scaled;
            StartPending();
            MonoBehaviour[] list = behaviours.ToArray();
            // Only Update is sent each frame here, whereas Unity's loop also sends FixedUpdate and
            // LateUpdate.
            foreach (MonoBehaviour mb in list) if (Live(mb) && mb.started) Message(mb, "Update");
            foreach (MonoBehaviour mb in list)
            {
                if (mb.IsDead || !mb.gameObject.activeInHierarchy) continue;
                foreach (Invocation inv in mb.invokes.ToArray())
                {
                    if (inv.cancelled) continue;
                    inv.remaining -= scaled;
                    if (inv.remaining > 0) continue;
                    if (inv.rate > 0) inv.remaining += inv.rate;
                    else mb.invokes.Remove(inv);
                    Call(mb, inv.method, null);
                    if (mb.IsDead) break;
                }
            }
            foreach (MonoBehaviour mb in list)
            {
                if (mb.IsDead || !mb.gameObject.activeInHierarchy) continue;
                foreach (Routine r in mb.routines.ToArray())
                {
                    if (r.done || r.frame == frameCount) continue;
                    r.wait -= scaled;
                    if (r.wait <= 0) Step(mb, r);
                }
            }
            DG.Tweening.DOTween.Step(scaled, dt);
            // Physics runs once per frame here, after Update, invokes, coroutines and tweens,
            // using the frame's scaled time, whereas Unity steps physics before Update at a fixed
            // timestep.
            Physics(scaled);
            Flush();
        }

        static void Physics(float dt)
        {
            var boxes = new List<Collider2D>(Colliders2D());
            foreach (Collider2D box in boxes)
            {
                Rigidbody2D body = box.GetComponent<Rigidbody2D>();
                // This loop only adds velocity times the step to each body's position, whereas
                // Unity's 2D simulation also applies gravity and resolves collisions between
                // bodies.
                if (body != null) box.transform.position += (Vector3)(body.velocity * dt);
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Only OnTriggerEnter2D is sent, on the first frame a pair overlaps, whereas
                    // Unity also sends OnTriggerStay2D while the pair stays in contact and
                    // OnTriggerExit2D when it parts.
                    if (a) a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    if (b) b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        // For tests: forgets every object and scheduled work, and puts time back to its start.
        public static void Reset()
        {
            foreach (GameObject root in Roots) DestroyNow(root);
            objects.Clear();
            behaviours.Clear();
            destroys.Clear();
            touching.Clear();
            pendingScene = null;
            Time.timeScale = 1;
            Time.time = Time.timeSinceLevelLoad = 0;
            DG.Tweening.DOTween.Clear();
            AudioController.Reset();
            Advertisements.Advertisement.Reset();
            Billing.Reset();
            EasyTouch.Reset();
        }
    }
}
