// Stand-in for Unity's player loop: messages by name (Awake, OnEnable, Start, Update, OnDisable,
// OnDestroy), coroutines, Invoke, deferred Destroy, Instantiate's deep copy, scene loading and the
// order of one frame. Used by Host (the host's part) and by the other stand-ins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal object waitFor;
        internal int waitFrame;
        internal float resumeTime;
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Always true in this stub, so a coroutine waiting on a load goes on at once. In Unity,
        /// isDone stays false until the operation has finished.
        /// </summary>
        public bool isDone { get { return true; } }
    }

    internal static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static List<KeyValuePair<float, Action>> scheduled = new List<KeyValuePair<float, Action>>();
        internal static int pendingScene = -1;
        internal static int activeScene = -1;
        static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

        internal class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float time, rate;
        }

        // ---------- messages ----------
        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            MethodInfo m;
            if (messages.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            messages[key] = m;
            return m;
        }

        internal static void Send(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return;
            try { m.Invoke(c, null); }
            catch (Exception ex) { LogException(ex); }
        }

        internal static void LogException(Exception ex)
        {
            while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            string where = string.Empty;
            if (ex.StackTrace != null)
            {
                string first = ex.StackTrace.Split('\n')[0].Trim();
                where = "\n  " + first;
            }
            // Unity reports such an exception as an error with its whole stack. This stub writes
            // an ordinary log line with the exception type, its message and only the first stack
            // frame.
            Debug.Log(ex.GetType().Name + ": " + ex.Message + where);
        }

        internal static void Run(Action a)
        {
            try { a(); } catch (Exception ex) { LogException(ex); }
        }

        // ---------- components and activation ----------
        internal static Component CreateComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            FillDefaults(c);
            go.components.Add(c);
            return c;
        }

        // Unity hands serialized strings, lists and arrays over as "", empty list, empty array.
        internal static void FillDefaults(Component c)
        {
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, string.Empty);
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        static Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> list;
            if (fieldCache.TryGetValue(type, out list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(Coroutine)) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
                }
            }
            fieldCache[type] = list;
            return list;
        }

        internal static void Wake(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabledFlag && !b.enableCalled && b.owner.activeInHierarchy) EnableBehaviour(b);
        }

        internal static void EnableBehaviour(Behaviour b)
        {
            b.enableCalled = true;
            Send(b, "OnEnable");
        }

        internal static void DisableBehaviour(Behaviour b)
        {
            if (!b.enableCalled) return;
            b.enableCalled = false;
            Send(b, "OnDisable");
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (go.activeInHierarchy) Wake(c);
            foreach (Transform t in go.transform.children.ToArray())
                if (t.owner.activeSelfFlag) Activate(t.owner);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b) DisableBehaviour(b);
                if (c is MonoBehaviour mb) StopCoroutines(mb);
            }
            foreach (Transform t in go.transform.children.ToArray())
                if (t.owner.activeSelfFlag) Deactivate(t.owner);
        }

        // ---------- destroy ----------
        internal static void QueueDestroy(Object obj)
        {
            if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        internal static void ProcessDestroyQueue()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch) DestroyNow(o, true);
            }
        }

        internal static void DestroyNow(Object obj, bool callbacks)
        {
            if (Object.IsDead(obj)) return;
            if (obj is GameObject go)
            {
                if (callbacks && go.activeInHierarchy) Deactivate(go);
                if (go.transform.parentTr != null) go.transform.parentTr.children.Remove(go.transform);
                else roots.Remove(go);
                MarkDestroyed(go, callbacks);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform here destroys its whole GameObject. Unity instead refuses
                // to destroy a Transform component and logs an error telling the caller to destroy
                // the GameObject.
                if (c is Transform) { DestroyNow(c.owner, callbacks); return; }
                if (callbacks && c is Behaviour b) { DisableBehaviour(b); if (b.awoken) Send(b, "OnDestroy"); }
                c.owner.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go, bool callbacks)
        {
            foreach (Transform t in go.transform.children.ToArray()) MarkDestroyed(t.owner, callbacks);
            foreach (Component c in go.components.ToArray())
            {
                if (callbacks && c is Behaviour b && b.awoken) Send(b, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
        }

        // ---------- coroutines, invokes, timers ----------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner };
            // On an inactive GameObject, this stub silently hands back an already finished
            // coroutine. Unity logs an error that the coroutine couldn't be started because the
            // game object is inactive.
            if (routine == null || !owner.owner.activeInHierarchy) { co.done = true; return co; }
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { LogException(ex); co.done = true; return; }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitFor = y;
                co.waitFrame = Time.frameCount;
                if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.waitFor;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is WaitForSeconds) return Time.time >= co.resumeTime - 1e-4f;
            if (w is Coroutine other) return other.done;
            return co.waitFrame < Time.frameCount;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (Object.IsDead(co.owner) || !co.owner.owner.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co, endOfFrame)) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == (object)owner) co.done = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, rate = rate });
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (Object.IsDead(e.owner)) { invokes.Remove(e); continue; }
                if (Time.time < e.time - 1e-4f) continue;
                if (e.rate > 0) e.time += e.rate; else invokes.Remove(e);
                MethodInfo m = FindMethod(e.owner.GetType(), e.method);
                if (m == null) Debug.Log("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                else Send(e.owner, e.method);
            }
        }

        internal static void After(float seconds, Action a)
        {
            scheduled.Add(new KeyValuePair<float, Action>(Time.time + seconds, a));
        }

        static void RunScheduled()
        {
            foreach (var s in scheduled.ToArray())
            {
                if (Time.time < s.Key - 1e-4f) continue;
                scheduled.Remove(s);
                Run(s.Value);
            }
        }

        // ---------- the frame ----------
        static void CollectBehaviours(GameObject go, List<Behaviour> list)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (c is Behaviour b && b.enabledFlag) list.Add(b);
            foreach (Transform t in go.transform.children) CollectBehaviours(t.owner, list);
        }

        internal static void Step(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt;
            Time.time += dt;
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject r in roots.ToArray()) CollectBehaviours(r, list);
            foreach (Behaviour b in list)
            {
                if (b.started || b.destroyed || !b.isActiveAndEnabled) continue;
                b.started = true;
                Send(b, "Start");
            }
            // This frame sends only Start and Update to scripts. Unlike Unity's player loop, it
            // never sends LateUpdate or FixedUpdate.
            foreach (Behaviour b in list)
                if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, "Update");
            RunInvokes();
            RunCoroutines(false);
            DG.Tweening.TweenRunner.Update(dt);
            RunScheduled();
            ProcessDestroyQueue();
            RunCoroutines(true);
            ProcessDestroyQueue();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
            Input.EndFrame();
        }

        internal static void LoadScene(int index)
        {
            foreach (GameObject r in roots.ToArray())
                if (!r.dontDestroy) DestroyNow(r, true);
            activeScene = index;
            string text;
            if (!Host.Scenes.TryGetValue(index, out text))
            {
                string file = System.IO.Path.Combine(Host.DataPath, "Scenes", index + ".scene");
                text = System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file) : null;
                if (text == null) Debug.Log("Scene " + index + " couldn't be loaded: no " + file);
            }
            if (text != null) SceneLoader.Load(text, false, "scene " + index);
        }

        // ---------- finding ----------
        internal static GameObject FindActive(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.StartsWith("/"))
            {
                string[] parts = name.Substring(1).Split('/');
                foreach (GameObject r in roots.ToArray())
                {
                    if (r.name != parts[0] || !r.activeInHierarchy) continue;
                    Transform t = parts.Length == 1 ? r.transform : r.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                    if (t != null && t.owner.activeInHierarchy) return t.owner;
                }
                return null;
            }
            string[] segs = name.Split('/');
            foreach (GameObject r in roots.ToArray())
            {
                GameObject found = FindBelow(r, segs);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject FindBelow(GameObject go, string[] segs)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == segs[0])
            {
                Transform t = segs.Length == 1 ? go.transform : go.transform.Find(string.Join("/", segs, 1, segs.Length - 1));
                if (t != null && t.owner.activeInHierarchy) return t.owner;
            }
            foreach (Transform c in go.transform.children.ToArray())
            {
                GameObject f = FindBelow(c.owner, segs);
                if (f != null) return f;
            }
            return null;
        }

        // ---------- Instantiate ----------
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component sc) || sc is Transform) continue;
                Component dc = (Component)pair.Value;
                foreach (FieldInfo f in SerializedFields(sc.GetType())) f.SetValue(dc, Remap(f.GetValue(sc), map));
                FillDefaults(dc);
            }
            Vector3 wp = src.transform.position, ws = src.transform.lossyScale;
            Quaternion wr = src.transform.rotation;
            if (parent == null) roots.Add(copy);
            else
            {
                copy.transform.parentTr = parent;
                parent.children.Add(copy.transform);
            }
            if (worldPositionStays)
            {
                copy.transform.rotation = wr;
                copy.transform.position = wp;
            }
            if (copy.activeInHierarchy) Activate(copy);
            return original is Component oc ? map[oc] : copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, true);
            go.isAsset = false;
            go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.owner = go;
                if (c is Behaviour b) ((Behaviour)nc).enabledFlag = b.enabledFlag;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform t in src.transform.children)
            {
                GameObject child = CopyTree(t.owner, map);
                child.transform.parentTr = go.transform;
                go.transform.children.Add(child.transform);
            }
            return go;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            if (v is Array arr)
            {
                Array a = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) a.SetValue(Remap(arr.GetValue(i), map), i);
                return a;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                IList l = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list) l.Add(Remap(item, map));
                return l;
            }
            if (v is Events.UnityEventBase ev) return ev.CloneWith(x => Remap(x, map));
            // Any other reference, such as an instance of a plain serializable class, is shared
            // here between the original and the copy. Unity's Instantiate gives the copy its own
            // instance of such a field's value.
            return v;
        }

        // ---------- reset for tests ----------
        internal static void ResetAll()
        {
            foreach (GameObject r in roots.ToArray()) DestroyNow(r, false);
        }
    }
}
