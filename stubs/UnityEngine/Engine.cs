// Stand-in for the Unity engine: the player loop (lifecycle, coroutines, Invoke, Destroy), scene roots and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method, invoke;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt, repeat = -1f;
        internal int timed;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    internal static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly object endOfFrame = new object();

        internal static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
            roots.Clear(); behaviours.Clear(); pendingStart.Clear(); running.Clear(); pendingDestroy.Clear();
        }

        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
        internal static IEnumerable<GameObject> AllSceneObjects()
        {
            foreach (GameObject r in roots.ToArray())
                foreach (GameObject go in Walk(r, true)) yield return go;
        }
        internal static IEnumerable<GameObject> Walk(GameObject go, bool includeInactive)
        {
            if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) yield break;
            yield return go;
            foreach (Transform c in go.transform.children.ToArray())
                foreach (GameObject g in Walk(c.gameObject, includeInactive)) yield return g;
        }
        internal static void SetAsset(GameObject go, bool asset)
        {
            foreach (GameObject g in Walk(go, true)) g.isAsset = asset;
        }

        internal static MethodInfo FindMethod(Type t, string name)
        {
            string key = t.FullName + ":" + name;
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type cur = t; cur != null && m == null; cur = cur.BaseType)
            {
                foreach (MethodInfo mi in cur.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
            }
            methods[key] = m;
            return m;
        }
        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null || m.GetParameters().Length != 0) return;
            try
            {
                object res = m.Invoke(b, null);
                if (res is IEnumerator it && name == "Start") StartCoroutine(b, it, null);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour b)
            {
                behaviours.Add(b);
                if (b.gameObject.activeInHierarchy) Enable(b);
            }
        }
        static void Enable(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.destroyed || !b.enabledValue || b.enableCalled || !b.gameObject.activeInHierarchy) return;
            b.enableCalled = true;
            Call(b, "OnEnable");
            if (!b.started && !b.startQueued) { b.startQueued = true; pendingStart.Add(b); }
        }
        static void Disable(MonoBehaviour b, bool deactivating)
        {
            if (deactivating) StopCoroutine(b, c => true);
            if (!b.enableCalled) return;
            b.enableCalled = false;
            Call(b, "OnDisable");
        }
        internal static void Activation(GameObject go, bool now)
        {
            foreach (GameObject g in Walk(go, true))
            {
                if (now && !g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed)
                    {
                        if (now) Enable(b); else Disable(b, true);
                    }
            }
        }
        internal static void EnabledChanged(Behaviour be)
        {
            if (!(be is MonoBehaviour b) || !b.gameObject.activeInHierarchy) return;
            if (b.enabledValue) Enable(b); else Disable(b, false);
        }

        /// <summary>
        /// A method name that no component has is skipped silently. Unity's default SendMessage
        /// options log an error when there is no receiver.
        /// </summary>
        internal static void SendMessage(GameObject go, string name, object value, bool broadcast)
        {
            foreach (GameObject g in broadcast ? Walk(go, false) : new[] { go })
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour)) continue;
                    MethodInfo m = FindMethod(c.GetType(), name);
                    if (m == null) continue;
                    try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                }
        }

        // ---------------- coroutines ----------------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, root = routine, method = method };
            co.stack.Push(routine);
            owner.coroutines.Add(co);
            running.Add(co);
            Advance(co);
            return co;
        }
        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            Coroutine co = new Coroutine { owner = owner, invoke = method, resumeAt = Time.time + time, repeat = repeat };
            co.wait = co;
            owner.coroutines.Add(co);
            running.Add(co);
        }
        internal static void StopCoroutine(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in owner.coroutines.ToArray())
                if (match(c)) Finish(c);
        }
        static void Finish(Coroutine c)
        {
            c.done = true;
            c.owner.coroutines.Remove(c);
            running.Remove(c);
        }
        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(co); return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                co.wait = null;
                if (y is WaitForSeconds w) { co.resumeAt = Time.time + w.seconds; co.wait = w; co.timed++; }
                else if (y is WaitForEndOfFrame) co.wait = endOfFrame;
                else if (y is Coroutine || y is AsyncOperation) co.wait = y;
                else if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                return;
            }
        }
        static bool Ready(Coroutine co, bool endPhase)
        {
            object w = co.wait;
            if (w == endOfFrame) return endPhase;
            if (endPhase) return false;
            if (w == null) return true;
            if (w is WaitForSeconds || w == co) return Time.time >= co.resumeAt;
            if (w is Coroutine c) return c.done;
            if (w is AsyncOperation op) return op.isDone;
            return true;
        }
        static void ResumeCoroutines(bool endPhase)
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.done || !Ready(co, endPhase)) continue;
                if (co.invoke != null)
                {
                    MethodInfo m = FindMethod(co.owner.GetType(), co.invoke);
                    if (co.repeat > 0f) co.resumeAt = Time.time + co.repeat; else Finish(co);
                    try { if (m != null) m.Invoke(co.owner, null); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                    continue;
                }
                Advance(co);
            }
        }
        internal static bool HasPendingWork()
        {
            // a coroutine that keeps waiting out seconds is a clock (QApp counts seconds for ever), not work about to finish
            foreach (Coroutine c in running)
                if (c.wait == null || c.wait == endOfFrame || c.wait is AsyncOperation || c.wait is Coroutine
                    || (c.resumeAt - Time.time <= 2f && c.timed < 3)) return true;
            return pendingStart.Count > 0 || pendingDestroy.Count > 0;
        }

        // ---------------- frame ----------------
        internal static void Step(float dt)
        {
            // This frame has no FixedUpdate, physics or rendering step, unlike Unity's player
            // loop. It runs queued Starts, Update, Starts again, coroutines, LateUpdate,
            // end-of-frame coroutines, then due destroys.
            Time.Advance(dt);
            RunStarts();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && b.enableCalled && !b.destroyed) Call(b, "Update");
            RunStarts();
            ResumeCoroutines(false);
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && b.enableCalled && !b.destroyed) Call(b, "LateUpdate");
            ResumeCoroutines(true);
            ProcessDestroy();
            Input.EndFrame();
        }
        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                MonoBehaviour[] list = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (MonoBehaviour b in list)
                {
                    b.startQueued = false;
                    if (b.destroyed || b.started) continue;
                    if (!b.enableCalled) continue;
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        // ---------------- destroy ----------------
        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        static void ProcessDestroy()
        {
            foreach (var kv in pendingDestroy.ToArray())
            {
                if (kv.Value > Time.time) continue;
                pendingDestroy.Remove(kv);
                DestroyNow(kv.Key);
            }
        }
        /// <summary>
        /// Unity refuses to destroy a Transform and logs an error. Here a Transform takes its whole
        /// GameObject down with it.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform c in go.transform.children.ToArray()) DestroyNow(c.gameObject);
                foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
                if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
                go.transform.parentRef = null;
                roots.Remove(go);
                go.transform.destroyed = true;
                go.destroyed = true;
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject);
            else if (obj is Component comp) DestroyComponent(comp);
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour b)
            {
                Disable(b, true);
                if (b.awoken) Call(b, "OnDestroy");
                behaviours.Remove(b);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        // ---------------- Instantiate ----------------
        internal static Object Clone(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject) && !(original is Component))
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, null, true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject src = original is GameObject g ? g : ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject dst = CloneTree(src, map);
            dst.name = src.name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component oc && !(oc is Transform)) CopyFields(oc, kv.Value, map, oc.GetType().Assembly == typeof(Engine).Assembly || IsEngineType(oc.GetType()));
            if (parent != null) dst.transform.SetParent(parent, false);
            else AddRoot(dst);
            foreach (GameObject go in Walk(dst, true)) go.isAsset = parent != null && parent.gameObject.isAsset;
            if (dst.activeInHierarchy) Activation(dst, true);
            return map[original];
        }
        static bool IsEngineType(Type t)
        {
            string ns = t.Namespace ?? "";
            return ns.StartsWith("UnityEngine") || ns.StartsWith("Spine") || ns.StartsWith("DG");
        }
        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.activeSelfValue = src.activeSelfValue;
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.placeholder = src.placeholder;
            dst.viewNames = src.viewNames;
            map[src] = dst;
            Transform st = src.transform, dt = dst.transform;
            map[st] = dt;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            if (st is RectTransform sr && dt is RectTransform dr)
            {
                dr.anchorMin = sr.anchorMin; dr.anchorMax = sr.anchorMax; dr.pivot = sr.pivot; dr.sizeDelta = sr.sizeDelta;
            }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObjectRef = dst;
                if (c is Behaviour b) ((Behaviour)nc).enabledValue = b.enabledValue;
                dst.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in st.children)
            {
                if (child.destroyed) continue;
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.parentRef = dt;
                dt.children.Add(cc.transform);
            }
            foreach (Component c in dst.components) if (c is MonoBehaviour mb) behaviours.Add(mb);
            return dst;
        }
        static readonly HashSet<string> engineFields = new HashSet<string> { "gameObjectRef", "destroyed", "enabledValue", "coroutines", "awoken", "started", "enableCalled", "startQueued" };
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, bool all)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engineFields.Contains(f.Name) && f.DeclaringType.Assembly == typeof(Engine).Assembly) continue;
                    if (f.IsInitOnly && !all) continue;
                    bool engineField = IsEngineType(f.DeclaringType);
                    if (!engineField && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    object v = f.GetValue(src);
                    // UnityEvent fields are not copied, so the clone keeps what its constructor
                    // made. Unity's Instantiate copies their serialized listeners.
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                    if (!engineField && !Serializable(f.FieldType)) continue;
                    f.SetValue(dst, CopyValue(v, map));
                }
            }
        }
        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsValueType) return IsEngineType(t) || t.IsDefined(typeof(SerializableAttribute));
            return t.IsDefined(typeof(SerializableAttribute)) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsAbstract;
        }
        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map != null && map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (v is Array arr)
            {
                Array res = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) res.SetValue(CopyValue(arr.GetValue(i), map), i);
                return res;
            }
            if (v is IList list && t.IsGenericType)
            {
                IList res = (IList)Activator.CreateInstance(t);
                foreach (object e in list) res.Add(CopyValue(e, map));
                return res;
            }
            if (t.IsDefined(typeof(SerializableAttribute)) && !(v is Delegate))
            {
                object res = Activator.CreateInstance(t, true);
                CopyFields(v, res, map, false);
                return res;
            }
            return v;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}
