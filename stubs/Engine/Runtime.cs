// Stand-in for the engine's player loop (no engine here): the registry of objects, messages
// called by name, the frame (Start, FixedUpdate, physics, Update, invokes, coroutines, scene
// loads, destroys), coroutines and Instantiate. EngineHost drives it from the host side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Runtime
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double due, float repeat)> invokes = new List<(MonoBehaviour, string, double, float)>();
        static readonly List<(Object target, double due)> pendingDestroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int frameCount;
        internal static double now;

        internal static void Register(GameObject go) => objects.Add(go);
        internal static GameObject[] Objects() => objects.ToArray();

        internal static void Reset()
        {
            foreach (var go in objects)
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            frameCount = 0;
            now = 0;
        }

        // ---- messages ----

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            return methods[(type, name)] = found;
        }

        internal static bool Call(Component target, string name, object argument)
        {
            var m = Find(target.GetType(), name);
            if (m == null) return false;
            var args = m.GetParameters().Length == 1 ? new[] { argument } : null;
            // An exception thrown by a message handler escapes to the caller and ends the rest of
            // the frame here, unlike Unity, which logs the exception and goes on to the next
            // component.
            var result = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
            return true;
        }

        internal static void SendMessage(GameObject go, string name, object argument, bool requireReceiver)
        {
            bool received = false;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) received |= Call(c, name, argument);
            if (!received && requireReceiver) Debug.Log("SendMessage " + name + " has no receiver on " + go.name + "!");
        }

        // ---- activity ----

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
        }

        internal static void ActivityChanged(GameObject go, bool wasActive)
        {
            bool active = go.activeInHierarchy;
            if (active == wasActive) return;
            if (active) Activate(go); else Deactivate(go);
        }

        static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is Behaviour b && !b.destroyed && go.activeInHierarchy) Wake(b);
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c is Behaviour b && b.awoken && b.enabled && !b.destroyed) Call(b, "OnDisable", null);
                if (c is MonoBehaviour mb) StopCoroutines(mb, r => true);
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        // ---- the frame ----

        // The components of type T on active objects, as they stand now.
        internal static List<T> Live<T>()
        {
            var live = new List<T>();
            foreach (var go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is T t) live.Add(t);
            return live;
        }

        static bool Runs(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Frame(float dt)
        {
            frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;

            foreach (var b in Live<Behaviour>())
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            // FixedUpdate runs exactly once per frame with the frame's scaled delta, and
            // Time.fixedDeltaTime is never read, unlike Unity, which runs it zero or more times
            // per frame on a fixed timestep.
            foreach (var b in Live<Behaviour>())
                if (Runs(b) && b.started) Call(b, "FixedUpdate", null);
            Physics.Step(Time.deltaTime);
            foreach (var b in Live<Behaviour>())
                if (Runs(b) && b.started) Call(b, "Update", null);

            RunInvokes();
            foreach (var co in coroutines.ToArray())
                if (!co.done && Ready(co)) Step(co);
            SceneManager.Step();
            RunDestroys();
            Input.EndFrame();
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (var co in coroutines.ToArray())
                if (co.owner == (object)owner && which(co)) End(co);
        }

        static void End(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingOn)
            {
                case int frame: return frameCount >= frame;
                case double due: return now + 1e-5 >= due;
                case Coroutine other: return other.done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        static void Step(Coroutine co)
        {
            while (true)
            {
                var top = co.stack.Peek();
                if (!top.MoveNext())
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { End(co); return; }
                    continue;
                }
                if (co.done) return;
                switch (top.Current)
                {
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    case WaitForSeconds wait:
                        co.waitingOn = now + wait.seconds;
                        return;
                    case Coroutine other:
                        co.waitingOn = other;
                        return;
                    case AsyncOperation op:
                        co.waitingOn = op;
                        return;
                    default:
                        co.waitingOn = frameCount + 1;
                        return;
                }
            }
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
            => invokes.Add((owner, method, now + time, repeat));

        internal static void CancelInvokes(MonoBehaviour owner) => invokes.RemoveAll(i => i.owner == (object)owner);

        static void RunInvokes()
        {
            foreach (var invoke in invokes.ToArray())
            {
                if (!invokes.Contains(invoke) || now + 1e-5 < invoke.due) continue;
                invokes.Remove(invoke);
                if (invoke.owner.destroyed) continue;
                if (invoke.repeat >= 0f) invokes.Add((invoke.owner, invoke.method, invoke.due + Math.Max(invoke.repeat, 1e-4f), invoke.repeat));
                Call(invoke.owner, invoke.method, null);
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object target, float delay) => pendingDestroys.Add((target, now + delay));

        static void RunDestroys()
        {
            foreach (var pending in pendingDestroys.ToArray())
                if (now + 1e-5 >= pending.due)
                {
                    pendingDestroys.Remove(pending);
                    DestroyNow(pending.target);
                }
        }

        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is Transform t) target = t.gameObject;
            if (target is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                go.transform.parentTransform?.children.Remove(go.transform);
                go.transform.parentTransform = null;
                MarkDestroyed(go);
            }
            else if (target is Component c)
            {
                if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable", null);
                if (c is MonoBehaviour mb) Forget(mb);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else target.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
            foreach (var c in go.components)
            {
                if (c is MonoBehaviour mb) Forget(mb);
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        static void Forget(MonoBehaviour mb)
        {
            StopCoroutines(mb, r => true);
            CancelInvokes(mb);
        }

        // ---- instantiate ----

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, pair.Value, from.GetType(), map);
            copy.transform.localPositionValue = position;
            copy.transform.localRotationValue = rotation;
            copy.activeSelfValue = false;
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false) { tag = source.tag, layer = source.layer };
            map[source] = go;
            foreach (var c in source.components)
            {
                var copy = c is Transform && c.GetType() == typeof(Transform) ? go.transform : (Component)Activator.CreateInstance(c.GetType(), true);
                if (copy != go.transform) go.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.activeSelfValue = child.gameObject.activeSelf;
                childCopy.transform.parentTransform = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out var copy) ? copy : o;
                case Array array:
                    var newArray = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(Remap(array.GetValue(i), map), i);
                    return newArray;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(Remap(item, map));
                    return newList;
                case null:
                    return null;
            }
            var type = value.GetType();
            if (type.IsClass && type.IsSerializable && type.Assembly != typeof(object).Assembly && !(value is Delegate))
            {
                var clone = Activator.CreateInstance(type, true);
                CopyFields(value, clone, type, map);
                return clone;
            }
            return value;
        }
    }
}
