// Turns the README's commands into frames, button clicks, taps and field reads and writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace Example
{
    /// <summary>
    /// A static command interpreter: each Run call handles one script line, and any error is
    /// printed and swallowed so that the next line still runs.
    /// </summary>
    public static class Shell
    {
        /// <summary>
        /// Member lookup flags: Click removes NonPublic so only public methods can be invoked,
        /// while Member adds DeclaredOnly and walks the base types itself, so private fields
        /// declared in a base class are still found.
        /// </summary>
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        public static void Run(string line)
        {
            line = line.Trim();
            // Blank lines and lines whose first non-space character is # are skipped without
            // flushing the host.
            if (line.Length == 0 || line.StartsWith("#")) return;
            // A null separator splits on any whitespace and RemoveEmptyEntries drops the gaps, so
            // "wait   2" becomes ["wait", "2"].
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // A missing argument shows up as an index exception from Do and is reported like
                // any other error.
                Do(words[0], words.Skip(1).ToArray());
            }
            catch (Exception e)
            {
                // Methods and properties run through reflection wrap their exceptions in
                // TargetInvocationException; unwrapping prints the callee's own message.
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.WriteLine("error: " + e.Message);
            }
            // Host.Flush runs after every handled line, whether the command succeeded or failed.
            Host.Flush();
        }

        static void Do(string command, string[] args)
        {
            switch (command)
            {
                case "seed":
                    Random.InitState(int.Parse(args[0]));
                    break;
                case "scene":
                    UnityEngine.SceneManagement.SceneManager.LoadScene(args[0]);
                    break;
                case "wait":
                    // Time advances in fixed steps of 1/30 second: "wait 0.5" gives 15 frames, and
                    // "wait 0.01" rounds 0.3 down to 0 frames. The number always uses a dot as its
                    // decimal separator.
                    int frames = (int)Math.Round(float.Parse(args[0], CultureInfo.InvariantCulture) * 30);
                    for (int i = 0; i < frames; i++) Host.Frame(1f / 30);
                    break;
                case "click":
                    Click(args[0], args.Skip(1).ToArray());
                    break;
                case "open":
                    // Takes the first object in hierarchy order whose name starts with the
                    // argument, whether it is active or not.
                    GameObject target = Objects().FirstOrDefault(go => go.name.StartsWith(args[0]));
                    if (target == null) throw new Exception("no object " + args[0]);
                    target.SetActive(true);
                    break;
                case "tap":
                    Tap(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture));
                    break;
                case "touch":
                    // Only active objects count here, and the match must carry a tk2dUIItem
                    // itself; its Click is called directly, with no hit test.
                    GameObject touched = Objects().FirstOrDefault(go => go.activeInHierarchy && go.name.StartsWith(args[0]) && go.GetComponent<tk2dUIItem>() != null);
                    if (touched == null) throw new Exception("no tk2dUIItem " + args[0]);
                    touched.GetComponent<tk2dUIItem>().Click();
                    break;
                case "set":
                    // Everything after the path is joined again with single spaces, so a value can
                    // contain spaces, but runs of spaces collapse to one.
                    Set(args[0], string.Join(" ", args.Skip(1)));
                    break;
                case "get":
                    Console.WriteLine(args[0] + " = " + Format(Get(args[0])));
                    break;
                default:
                    throw new Exception("unknown command " + command);
            }
        }

        // Every live object in hierarchy order.
        public static IEnumerable<GameObject> Objects()
        {
            foreach (GameObject root in Host.Roots)
            {
                // Each root comes first, followed by its whole subtree, before the next root.
                foreach (GameObject go in Tree(root)) yield return go;
            }
        }

        /// <summary>
        /// A pre-order walk: a parent is yielded before its children, and the children come in
        /// transform order. Inactive objects are included.
        /// </summary>
        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
            {
                foreach (GameObject inner in Tree(child.gameObject)) yield return inner;
            }
        }

        // A finger at a screen point: the nearest box under it is picked; its tk2dUIItem is clicked,
        // then EasyTouch sees the touch go down and up.
        public static void Tap(float x, float y)
        {
            // The screen point becomes a world point, which is then tested against each enabled 3D
            // BoxCollider on an active object.
            Vector3 world = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0));
            GameObject picked = null;
            foreach (GameObject go in Objects())
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !go.activeInHierarchy || !box.Contains(world)) continue;
                // The lowest z wins. With <=, an object later in hierarchy order also replaces an
                // earlier one at the same z.
                if (picked == null || go.transform.position.z <= picked.transform.position.z) picked = go;
            }
            tk2dUIItem item = picked != null ? picked.GetComponent<tk2dUIItem>() : null;
            if (item != null && item.enabled) item.Click();
            // EasyTouch gets the tap even when no box was hit; in that case the picked object is
            // null.
            EasyTouch.Tap(picked, new Vector2(x, y));
        }

        static Type FindType(string name)
        {
            // The assemblies are searched in this order and types are matched by simple name, so a
            // name found in CSVReader's assembly shadows the same name in the others.
            foreach (Assembly assembly in new[] { typeof(CSVReader).Assembly, typeof(GameObject).Assembly, typeof(Shell).Assembly })
            {
                Type type = assembly.GetTypes().FirstOrDefault(t => t.Name == name);
                // The store's answer is the store's: no command makes it pay.
                if (type != null && type != typeof(Billing)) return type;
            }
            throw new Exception("unknown type " + name);
        }

        // TYPE, TYPE#N or NAME:TYPE: the component, or null when the member is static.
        static Component FindComponent(string spec, Type type, bool activeOnly)
        {
            string prefix = null;
            int index = 0;
            // For "Hud:UIController#1" the prefix is "Hud" and the index is 1, so the second
            // matching component is returned.
            if (spec.Contains(":")) prefix = spec.Substring(0, spec.IndexOf(':'));
            if (spec.Contains("#")) index = int.Parse(spec.Substring(spec.IndexOf('#') + 1));
            // Click asks for active objects only, while get and set also reach inactive ones. Each
            // object contributes at most one component, so Skip(index) counts objects in hierarchy
            // order.
            var found = Objects()
                .Where(go => (!activeOnly || go.activeInHierarchy) && (prefix == null || go.name.StartsWith(prefix)))
                .Select(go => go.GetComponent<Component>(type)).Where(c => c != null).Skip(index).FirstOrDefault();
            if (found == null) throw new Exception("no object with " + spec);
            return found;
        }

        static Component GetComponent<T>(this GameObject go, Type type)
        {
            // The type parameter T is not used; IsInstanceOfType also matches subclasses, and the
            // first such component on the object is returned.
            return go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
        }

        static string TypeName(string spec)
        {
            // Strips any NAME: prefix and #N suffix: "Hud:UIController#1" gives "UIController".
            string name = spec.Contains(":") ? spec.Substring(spec.IndexOf(':') + 1) : spec;
            return name.Contains("#") ? name.Substring(0, name.IndexOf('#')) : name;
        }

        static void Click(string target, string[] args)
        {
            int dot = target.LastIndexOf('.');
            // The method name is what follows the last dot: "Hud:UIController.UseTool" splits into
            // the spec "Hud:UIController" and "UseTool".
            string spec = target.Substring(0, dot), methodName = target.Substring(dot + 1);
            Type type = FindType(TypeName(spec));
            // Overloads are matched by argument count only; among overloads with the same count,
            // the first one returned by reflection is taken.
            MethodInfo method = type.GetMethods(Members & ~BindingFlags.NonPublic).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null) throw new Exception("unknown method " + target);
            object instance = method.IsStatic ? null : FindComponent(spec, type, true);
            // Each text argument is converted to its parameter's declared type.
            object[] values = method.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray();
            method.Invoke(instance, values);
        }

        // Resolves T.PATH to (owner, member) pairs and reads or writes the last one.
        static object Walk(string path, out object owner, out MemberInfo member)
        {
            string[] parts = path.Split('.');
            Type type = FindType(TypeName(parts[0]));
            MemberInfo first = Member(type, parts.Length > 1 ? parts[1] : null);
            // "GameController.isWin" is static, so the owner stays null and no object has to
            // exist.
            owner = IsStatic(first) ? null : FindComponent(parts[0], type, false);
            member = first;
            // With a bare spec such as "GameController", the member is null and the component
            // itself is the value.
            if (parts.Length == 1) return owner;
            object value = Read(owner, first);
            for (int i = 2; i < parts.Length; i++)
            {
                if (value == null) throw new Exception(string.Join(".", parts.Take(i)) + " is null");
                owner = value;
                // Later parts are looked up on the runtime type of the previous value, not on the
                // declared type. The last owner and member are left in the out parameters so that
                // Set can write to them.
                member = Member(value.GetType(), parts[i]);
                value = Read(owner, member);
            }
            return value;
        }

        static MemberInfo Member(Type type, string name)
        {
            if (name == null) return null;
            // Searches the nearest type first and takes the first field or property with that
            // name; methods and events with that name are ignored.
            for (Type t = type; t != null; t = t.BaseType)
            {
                MemberInfo found = t.GetMember(name, Members | BindingFlags.DeclaredOnly).FirstOrDefault(m => m is FieldInfo || m is PropertyInfo);
                if (found != null) return found;
            }
            throw new Exception("unknown path " + type.Name + "." + name);
        }

        static bool IsStatic(MemberInfo m)
        {
            // A property counts as static when its getter does, including a non-public getter.
            return m is FieldInfo f ? f.IsStatic : m is PropertyInfo p && p.GetGetMethod(true).IsStatic;
        }

        static object Read(object owner, MemberInfo m)
        {
            return m is FieldInfo f ? f.GetValue(owner) : ((PropertyInfo)m).GetValue(owner);
        }

        static object Get(string path)
        {
            return Walk(path, out object owner, out MemberInfo member);
        }

        static void Set(string path, string text)
        {
            Walk(path, out object owner, out MemberInfo member);
            // The text is parsed into the member's declared type before it is written.
            if (member is FieldInfo f) f.SetValue(owner, Parse(text, f.FieldType));
            else ((PropertyInfo)member).SetValue(owner, Parse(text, ((PropertyInfo)member).PropertyType));
        }

        static object Parse(string text, Type type)
        {
            if (type == typeof(string)) return text;
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                // A single "-" means an empty collection, because an empty string would split into
                // one empty item. "1, 2,3" becomes three items, which are trimmed and parsed one
                // by one.
                string[] items = text == "-" ? new string[0] : text.Split(',');
                Array array = Array.CreateInstance(element, items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Parse(items[i].Trim(), element), i);
                // A List<T> is built from the typed array through the List constructor that takes
                // a sequence.
                return type.IsArray ? array : Activator.CreateInstance(type, array);
            }
            // Enum.Parse accepts a member name or its number, and the name is case-sensitive.
            if (type.IsEnum) return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        public static string Format(object value)
        {
            switch (value)
            {
                case null:
                    return "null";
                case GameObject go:
                    // Unity's overloaded == treats destroyed objects as null, even though the C#
                    // null case above lets them through.
                    if (go == null) return "null";
                    return go.name + " (" + (go.activeInHierarchy ? "active" : "inactive") + ") at (" + Number(go.transform.position.x) + ", " + Number(go.transform.position.y) + ")";
                case Component c:
                    return c == null ? "null" : Format(c.gameObject);
                // This case must come before IEnumerable, because a string is also a sequence of
                // characters.
                case string s:
                    return s;
                case float f:
                    return Number(f);
                case IEnumerable list:
                    var items = list.Cast<object>().Select(Format).ToList();
                    string text = "[" + string.Join(", ", items) + "]";
                    // A sequence of GameObjects is prefixed with its count, for example "2 [A
                    // (active) at (0, 1), B (inactive) at (3, 0)]".
                    return value is IEnumerable<GameObject> ? items.Count + " " + text : text;
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        static string Number(float f)
        {
            // At most two decimals and no trailing zeros: 3.14159 gives "3.14" and 2 gives "2".
            return f.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
