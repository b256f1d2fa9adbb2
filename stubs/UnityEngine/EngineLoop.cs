// Stand-in for Unity's player loop, and the few things the host needs: building assets, stepping
// frames, quitting, resetting, and the output lines (Debug lines and UI Text changes).
//
// One Step is one frame: pending Starts, FixedUpdate, physics (bodies move, then trigger and
// collision messages), Update, due Invokes and coroutines, animators (their events), LateUpdate,
// end of frame (WaitForEndOfFrame, then Destroys). With timeScale 0 there is no FixedUpdate and no
// physics, as in Unity. Lifecycle methods are found by name on the most derived class declaring them,
// any visibility. An exception in any of them is logged and the frame goes on.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class EngineLoop
    {
        // GameObjects made while this is true are assets (prefabs); see GameObject.
        public static bool BuildingAssets;

        // Every Debug line, and "[ObjectName] text" for every change of an active UI Text.
        public static event Action<string> Output;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        internal static readonly List<Animator> animators = new List<Animator>();
        static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly List<KeyValuePair<Object, double>> delayedDestroys = new List<KeyValuePair<Object, double>>();
        static bool anyDestroyed;

        public static void Step()
        {
            Time.Advance();
            RunStarts();
            if (Time.timeScale > 0f)
            {
                ForEachLive("FixedUpdate");
                Physics2D.Step();
            }
            ForEachLive("Update");
            Scheduler.RunInvokes();
            Scheduler.RunCoroutines();
            foreach (Animator a in animators.ToArray())
                if (!a.destroyed && a.enabledFlag && a.go.ActiveInHierarchy) a.Advance(Time.deltaTime);
            ForEachLive("LateUpdate");
            Scheduler.RunEndOfFrame();
            ProcessDestroys();
        }

        // OnApplicationQuit to every MonoBehaviour of the active scene objects.
        public static void Quit()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.go.ActiveInHierarchy) Call(mb, "OnApplicationQuit");
        }

        // Removes every scene object and asset at once (no callbacks) and all pending work, and resets
        // Time, input, Resources and Output's listeners, so that a new game can start in the same process.
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); colliders.Clear(); bodies.Clear(); animators.Clear();
            pendingStarts.Clear(); pendingDestroys.Clear(); delayedDestroys.Clear();
            Scheduler.Clear();
            Physics2D.Clear();
            Time.Reset();
            CrossPlatformInputManager.Reset();
            Resources.Clear();
            RenderSettings.ambientLight = default(Color);
            EventSystem.current = null;
            BuildingAssets = false;
            Output = null;
        }

        // The active scene GameObjects, in creation order.
        public static List<GameObject> SceneObjects()
        {
            return objects.FindAll(go => !go.destroyed && !go.isAsset && go.ActiveInHierarchy);
        }

        internal static void Emit(string line) { Output?.Invoke(line); }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Register(Component c)
        {
            if (c.go.isAsset) return;
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            else if (c is Collider2D col) colliders.Add(col);
            else if (c is Rigidbody2D rb) bodies.Add(rb);
            else if (c is Animator an) animators.Add(an);
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            var list = new List<GameObject>();
            void Add(Transform t) { list.Add(t.go); foreach (Transform child in t.children) Add(child); }
            Add(root.tr);
            return list;
        }

        // --- lifecycle ---

        // Brings a MonoBehaviour in line with its object's state: Awake at the first activation,
        // OnEnable/OnDisable when it becomes (in)active and enabled, Start scheduled.
        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb.destroyed || mb.go.isAsset) return;
            bool active = mb.go.ActiveInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
                if (mb.destroyed) return;
                active = mb.go.ActiveInHierarchy;
            }
            bool want = active && mb.enabledFlag;
            if (want && !mb.live)
            {
                mb.live = true;
                if (mb.startState == 0) { mb.startState = 1; pendingStarts.Add(mb); }
                Call(mb, "OnEnable");
            }
            else if (!want && mb.live)
            {
                mb.live = false;
                Call(mb, "OnDisable");
            }
            if (!mb.go.ActiveInHierarchy) Scheduler.StopAll(mb);
        }

        internal static void ActivationChanged(GameObject root)
        {
            if (root.isAsset) return;
            foreach (GameObject go in Subtree(root))
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb) Refresh(mb);
        }

        static void RunStarts()
        {
            bool progress = true;
            while (progress && pendingStarts.Count > 0)
            {
                progress = false;
                MonoBehaviour[] batch = pendingStarts.ToArray();
                pendingStarts.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    if (mb.destroyed) continue;
                    if (!mb.live) { pendingStarts.Add(mb); continue; }
                    mb.startState = 2;
                    progress = true;
                    Call(mb, "Start");
                }
            }
        }

        static void ForEachLive(string method)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.live && mb.startState == 2 && !mb.destroyed) Call(mb, method);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // The method of that name and parameter count declared by the most derived class, any visibility.
        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameters) { found = m; break; }
            methods[key] = found;
            return found;
        }

        internal static void Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = Method(mb.GetType(), method, 0);
            if (m != null) Call(mb, m, null);
        }

        internal static void Call(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // SendMessage's work: the named method on every MonoBehaviour of the object, with the argument
        // when the method takes one. Returns whether anything received it.
        internal static bool Dispatch(GameObject go, string name, object arg)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                MethodInfo m = arg == null ? null : Method(mb.GetType(), name, 1);
                if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)) m = null;
                object[] args = m == null ? null : new[] { arg };
                if (m == null) m = Method(mb.GetType(), name, 0);
                if (m == null) continue;
                received = true;
                Call(mb, m, args);
            }
            return received;
        }

        // --- destroying ---

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (Object.IsNull(obj)) return;
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + ((Transform)obj).go.RawName + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead. Destroying the transform component is not allowed.");
                return;
            }
            if (delay > 0f) delayedDestroys.Add(new KeyValuePair<Object, double>(obj, Time.now + delay));
            else pendingDestroys.Add(obj);
        }

        static void ProcessDestroys()
        {
            foreach (var d in delayedDestroys) if (Time.now >= d.Value - 1e-6) pendingDestroys.Add(d.Key);
            delayedDestroys.RemoveAll(d => Time.now >= d.Value - 1e-6);
            while (pendingDestroys.Count > 0)
            {
                Object[] batch = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object obj in batch) DestroyNow(obj);
            }
            if (!anyDestroyed) return;
            anyDestroyed = false;
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
            colliders.RemoveAll(o => o.destroyed);
            bodies.RemoveAll(o => o.destroyed);
            animators.RemoveAll(o => o.destroyed);
        }

        // Destroying a GameObject destroys its children and components; OnDisable and OnDestroy are sent.
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj) || obj is Transform) return;
            anyDestroyed = true;
            if (!(obj is GameObject || obj is Component)) { obj.destroyed = true; return; }
            GameObject root = obj as GameObject;
            List<GameObject> all = root != null ? Subtree(root) : new List<GameObject>();
            var gone = new List<Component>();
            if (root != null) foreach (GameObject go in all) gone.AddRange(go.components);
            else gone.Add((Component)obj);

            Physics2D.Removed(gone);
            foreach (Component c in gone)
                if (c is MonoBehaviour mb && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
            foreach (Component c in gone)
                if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");

            if (root == null)
            {
                var c = (Component)obj;
                c.go.components.Remove(c);
            }
            else if (root.tr.parentT != null) root.tr.parentT.children.Remove(root.tr);
            foreach (GameObject go in all) go.destroyed = true;
            foreach (Component c in gone)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) { Scheduler.StopAll(mb); Scheduler.CancelInvoke(mb, null); }
            }
        }
    }
}
