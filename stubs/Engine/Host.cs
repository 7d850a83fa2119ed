// Stand-in for the engine's player loop and event system (not the real engine): UnityEngine.EngineHost, the host API
// of the shared contract used by the Player and the tests. It sends the script messages (Awake, OnEnable, OnDisable,
// Start, Update; found by name through reflection), steps coroutines and tweens once a frame, runs work posted to the
// main-thread SynchronizationContext (async/await continuations), performs deferred Destroy, delivers pointer clicks
// and typed text, and dumps what the screen shows. Exceptions from scripts are logged and do not stop the frame.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Unity.VectorGraphics;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<Transform> rootTransforms = new List<Transform>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(System.Type, string), MethodInfo> messageCache = new Dictionary<(System.Type, string), MethodInfo>();
        static Stopwatch clock = Stopwatch.StartNew();
        static MainThreadContext context = new MainThreadContext();
        static string resourcesRoot;

        // ---------------- host API ----------------

        /// <summary>Folder holding the Resources files; defaults to the nearest src/Resources above the working or base directory.</summary>
        public static string ResourcesRoot
        {
            get => resourcesRoot ??= FindResourcesRoot();
            set { resourcesRoot = value; Resources.Clear(); }
        }

        /// <summary>The file PlayerPrefs are kept in between starts, as a real host keeps them on disk; null: memory only.</summary>
        public static string PlayerPrefsFile { get => PlayerPrefs.file; set => PlayerPrefs.file = value; }

        static string FindResourcesRoot()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "src", "Resources"))) return Path.Combine(d.FullName, "src", "Resources");
            return null;
        }

        /// <summary>Forgets the scene (its objects compare equal to null afterwards), coroutines, tweens, posted work,
        /// assets, PlayerPrefs (read again from PlayerPrefsFile when set) and open sockets; Time starts again at 0.</summary>
        public static void Reset()
        {
            foreach (var t in rootTransforms.ToList()) MarkDestroyed(t.gameObject);
            rootTransforms.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            DG.Tweening.Tween.ResetAll();
            WebSocket.CloseAll();
            Resources.Clear();
            PlayerPrefs.Load();
            Camera.ResetMain();
            Cursor.lockState = CursorLockMode.None;
            context.dead = true;
            var old = context;
            context = new MainThreadContext { mainThread = old.mainThread };
            if (SynchronizationContext.Current == old) SynchronizationContext.SetSynchronizationContext(context);
            clock = Stopwatch.StartNew();
            Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
        }

        /// <summary>Makes the calling thread the main (frame-loop) thread and installs its SynchronizationContext.</summary>
        public static void Install()
        {
            context.mainThread = Thread.CurrentThread.ManagedThreadId;
            SynchronizationContext.SetSynchronizationContext(context);
        }

        /// <summary>One frame: posted continuations, Start, Update, coroutines, tweens, deferred destroys.</summary>
        public static void Frame()
        {
            if (SynchronizationContext.Current != context) Install();
            float now = (float)clock.Elapsed.TotalSeconds;
            Time.deltaTime = now - Time.time;
            Time.time = now;
            Time.frameCount++;

            var live = behaviours.ToList();
            foreach (var b in live)
                if (!b.started && !b.destroyed && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            context.RunPending();
            foreach (var b in live)
                if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, "Update");

            foreach (var c in coroutines.ToList())
            {
                if (c.done || c.lastFrame == Time.frameCount) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { Finish(c); continue; }
                if (Ready(c)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);

            DG.Tweening.Tween.StepAll(Time.deltaTime);

            foreach (var o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            behaviours.RemoveAll(b => b.destroyed);
        }

        /// <summary>Frames for that much real time, about 100 a second.</summary>
        public static void Run(double seconds)
        {
            var sw = Stopwatch.StartNew();
            do { Frame(); Thread.Sleep(10); } while (sw.Elapsed.TotalSeconds < seconds);
        }

        /// <summary>Frames until the condition holds (true) or the time runs out (false).</summary>
        public static bool RunUntil(Func<bool> condition, double timeoutSeconds)
        {
            var sw = Stopwatch.StartNew();
            while (true)
            {
                if (condition()) return true;
                if (sw.Elapsed.TotalSeconds >= timeoutSeconds) return false;
                Frame();
                Thread.Sleep(10);
            }
        }

        /// <summary>"a/b/c" by names from a scene root, active or not (an active one first where names repeat, as a
        /// page and its inactive prefab do); null when absent.</summary>
        public static GameObject Find(string path)
        {
            var segs = (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (segs.Length == 0) return null;
            return FindIn(rootTransforms.ToList(), segs, 0);
        }

        static GameObject FindIn(List<Transform> level, string[] segs, int i)
        {
            foreach (var t in level.OrderBy(t => !t.gameObject.activeSelf))
            {
                if (t.gameObject.name != segs[i] || t.gameObject.destroyed) continue;
                if (i == segs.Length - 1) return t.gameObject;
                var r = FindIn(t.children.ToList(), segs, i + 1);
                if (r != null) return r;
            }
            return null;
        }

        /// <summary>Builds several scene roots from a JSON array of GameObject specs; a $ref names a path from the scene's
        /// roots (e.g. "ui"). All are built before any of them wakes up.</summary>
        public static void BuildScene(string json)
        {
            var holder = AssetBuilder.BuildPrefab(new JObject { ["name"] = "scene", ["children"] = JArray.Parse(json) }, "scene");
            var roots = holder.transform.children.ToList();
            holder.transform.children.Clear();
            foreach (var t in roots) { t._parent = null; Transform.SetInScene(t.gameObject, true); rootTransforms.Add(t); }
            foreach (var t in roots) RefreshTree(t.gameObject);
        }

        /// <summary>A pointer click as the event system gives it: pointer down, up, click, each to the nearest object
        /// (this one or an ancestor) with an active handler for it. Button, Toggle and EventTrigger are such handlers.</summary>
        public static void Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) { Console.Error.WriteLine("Click: " + (go == null ? "no object" : go.name + " is not active")); return; }
            var data = new PointerEventData();
            ExecuteHierarchy<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            ExecuteHierarchy<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            ExecuteHierarchy<IPointerClickHandler>(go, h => h.OnPointerClick(data));
        }

        static void ExecuteHierarchy<T>(GameObject go, Action<T> call) where T : class
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.components.Where(c => c is T && !c.destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled)).ToList();
                if (handlers.Count == 0) continue;
                foreach (var h in handlers) Guard(() => call(h as T));
                return;
            }
        }

        /// <summary>Sets the text of the TMP_InputField on the object (its change event fires), or drags its Slider to the value.</summary>
        public static void Type(GameObject go, string text)
        {
            var slider = go?.GetComponent<Slider>();
            if (slider != null) { Guard(() => slider.value = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture)); return; }
            var field = go?.GetComponent<TMP_InputField>();
            if (field == null) { Console.Error.WriteLine("Type: no input field on " + go?.name); return; }
            Guard(() => field.text = text);
        }

        /// <summary>The active objects under root (every scene root when null), one a line, indented by depth, with
        /// their texts, sprite names, toggle and slider values, input text and non-interactable state.</summary>
        public static string Show(GameObject root = null)
        {
            var sb = new StringBuilder();
            if (root != null) Dump(root, 0, sb);
            else foreach (var t in rootTransforms.ToList()) Dump(t.gameObject, 0, sb);
            return sb.ToString();
        }

        static void Dump(GameObject go, int depth, StringBuilder sb)
        {
            if (!go.activeInHierarchy || go.destroyed) return;
            sb.Append(' ', depth * 2).Append(go.name);
            var cs = go.components.Where(c => !c.destroyed).ToList();
            foreach (var t in cs.OfType<TMP_Text>()) sb.Append(" \"").Append(t.text).Append('"');
            foreach (var c in cs)
            {
                var sprite = c is Image i ? i.sprite : c is SVGImage s ? s.sprite : c is SpriteRenderer r ? r.sprite : null;
                if (sprite != null) sb.Append(" [").Append(sprite.name).Append(']');
            }
            foreach (var tg in cs.OfType<Toggle>()) sb.Append(" isOn=").Append(tg.isOn ? "true" : "false");
            foreach (var sl in cs.OfType<Slider>()) sb.Append(" value=").Append(sl.value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            foreach (var inp in cs.OfType<TMP_InputField>()) sb.Append(" input=\"").Append(inp.text).Append('"');
            if (cs.OfType<Selectable>().Any(x => !x.interactable)) sb.Append(" interactable=false");
            sb.Append('\n');
            foreach (var child in go.transform.children.ToList()) Dump(child.gameObject, depth + 1, sb);
        }

        // ---------------- messages ----------------

        internal static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        static MethodInfo Message(System.Type t, string name)
        {
            lock (messageCache)
            {
                if (messageCache.TryGetValue((t, name), out var m)) return m;
                for (var b = t; b != null && b != typeof(MonoBehaviour) && m == null; b = b.BaseType)
                    m = b.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                return messageCache[(t, name)] = m;
            }
        }

        static void Send(MonoBehaviour b, string message)
        {
            var m = Message(b.GetType(), message);
            if (m != null) Guard(() => m.Invoke(b, null));
        }

        /// <summary>Brings a component's messages up to date with its object's state: Awake once when it is first in an
        /// active scene object, OnEnable / OnDisable as it becomes active-and-enabled or stops being so; its coroutines
        /// stop when its object goes inactive.</summary>
        internal static void Refresh(Component c)
        {
            if (!(c is MonoBehaviour b) || b.destroyed) return;
            var go = b.gameObject;
            bool active = go.inScene && !go.destroyed && go.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                behaviours.Add(b);
                Send(b, "Awake");
                active = go.inScene && !go.destroyed && go.activeInHierarchy;
            }
            bool enabled = active && b.enabled && !b.destroyed;
            if (enabled && !b.enableNotified) { b.enableNotified = true; Send(b, "OnEnable"); }
            else if (!enabled && b.enableNotified) { b.enableNotified = false; Send(b, "OnDisable"); }
            if (!go.activeInHierarchy || go.destroyed) StopAllCoroutines(b);
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (var c in go.components.ToList()) Refresh(c);
            foreach (var child in go.transform.children.ToList()) RefreshTree(child.gameObject);
        }

        internal static T FindSceneComponent<T>() where T : Component
        {
            foreach (var t in rootTransforms.ToList())
            {
                var r = FindIn<T>(t.gameObject);
                if (r != null) return r;
            }
            return null;
        }

        static T FindIn<T>(GameObject go) where T : Component
        {
            if (!go.activeInHierarchy) return null;
            var c = go.GetComponent<T>();
            if (c != null) return c;
            foreach (var child in go.transform.children) { var r = FindIn<T>(child.gameObject); if (r != null) return r; }
            return null;
        }

        // ---------------- destroy ----------------

        internal static void QueueDestroy(Object o) { if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o); }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                go._activeSelf = false;
                RefreshTree(go);
                go.transform.SiblingList()?.Remove(go.transform);
                go.transform._parent = null;
                MarkDestroyed(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                Refresh(c);
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb) StopAllCoroutines(mb);
            }
            else o.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) StopAllCoroutines(mb);
            }
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        // ---------------- coroutines ----------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.destroyed || !owner.gameObject.inScene || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(Coroutine c) { if (c != null) Finish(c); }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines.ToList()) if (c.owner == (object)owner) Finish(c);
        }

        static void Finish(Coroutine c) { c.done = true; c.stack.Clear(); c.waitFor = null; }

        static bool Ready(Coroutine c) => c.waitFor switch
        {
            WaitForSeconds _ => Time.time >= c.waitUntil,
            Coroutine other => other.done,
            AsyncOperation op => op.isDone,
            CustomYieldInstruction cy => !cy.keepWaiting,
            _ => true,
        };

        /// <summary>Runs the coroutine to its next yield.</summary>
        static void Step(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            c.waitFor = null;
            while (!c.done && c.stack.Count > 0)
            {
                var top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (c.done) return;
                if (!moved) { c.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { c.stack.Push(nested); continue; }
                c.waitFor = y;
                if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
                return;
            }
            Finish(c);
        }

        // ---------------- main-thread SynchronizationContext ----------------

        sealed class MainThreadContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            internal volatile bool dead;
            internal int mainThread = -1;

            public override void Post(SendOrPostCallback d, object state) { if (!dead) queue.Enqueue((d, state)); }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread.ManagedThreadId == mainThread) { d(state); return; }
                using var done = new ManualResetEventSlim();
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }

            public override SynchronizationContext CreateCopy() => this;

            /// <summary>Runs what was posted before this call; work posted meanwhile waits for the next frame.</summary>
            internal void RunPending()
            {
                for (int n = queue.Count; n > 0 && queue.TryDequeue(out var item); n--)
                {
                    var (d, s) = item;
                    Guard(() => d(s));
                }
            }
        }
    }
}
