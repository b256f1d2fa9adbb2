// Stand-in for Unity's coroutines and Invoke: yield null (next frame), WaitForSeconds (scaled time),
// WaitForEndOfFrame, a Coroutine (until it ends), a WWW (until its request is done; the frame waits for
// it, so the network looks instant to the game), a nested IEnumerator. A coroutine ends when its
// MonoBehaviour is destroyed or its GameObject deactivated; an exception ends it and is logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal object waitingFor;
        internal int yieldFrame;
        internal double resumeAt;
        internal Coroutine() { }
    }

    internal static class Scheduler
    {
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        sealed class Invocation { public MonoBehaviour owner; public string method; public double at; public int frame; }
        static readonly List<Invocation> invocations = new List<Invocation>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            if (owner.go.isAsset) return null;
            if (!owner.go.ActiveInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.go.RawName + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Resume(co);
            return co;
        }

        // Runs the coroutine up to its next yield.
        static void Resume(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator it = co.stack.Peek();
                bool more;
                try { more = it.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (co.done) return;
                if (!more) { co.stack.Pop(); continue; }
                object y = it.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (y is Coroutine child && child.done) continue;
                co.waitingFor = y;
                co.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) co.resumeAt = Time.now + w.seconds;
                return;
            }
            co.done = true;
            // What waited for this one goes on at once.
            foreach (Coroutine waiting in coroutines.ToArray())
                if (!waiting.done && ReferenceEquals(waiting.waitingFor, co) && Alive(waiting)) Resume(waiting);
        }

        static bool Ready(Coroutine co)
        {
            bool nextFrame = Time.frameCount > co.yieldFrame;
            switch (co.waitingFor)
            {
                case WaitForSeconds _: return nextFrame && Time.now >= co.resumeAt - 1e-6;
                case WaitForEndOfFrame _: return false;
                case Coroutine c: return c.done;
                // Unlike Unity's WWW, which a coroutine waits on over several frames while the
                // game runs, this blocks the whole frame until the request ends.
                case WWW www: return nextFrame && www.WaitDone();
                default: return nextFrame;
            }
        }

        static bool Alive(Coroutine co)
        {
            if (!co.done && (co.owner.destroyed || !co.owner.go.ActiveInHierarchy)) co.done = true;
            return !co.done;
        }

        internal static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (Alive(co) && Ready(co)) Resume(co);
            coroutines.RemoveAll(c => c.done);
        }

        internal static void RunEndOfFrame()
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (Alive(co) && co.waitingFor is WaitForEndOfFrame) Resume(co);
        }

        internal static void Stop(Coroutine co) { if (co != null) co.done = true; }
        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, owner) && co.routine == routine) co.done = true;
        }
        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, owner)) co.done = true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            if (owner.go.isAsset) return;
            invocations.Add(new Invocation { owner = owner, method = method, at = Time.now + delay, frame = Time.frameCount });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invocations.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }

        internal static void RunInvokes()
        {
            foreach (Invocation inv in invocations.ToArray())
            {
                if (!inv.owner.destroyed && (Time.frameCount <= inv.frame || Time.now < inv.at - 1e-6)) continue;
                invocations.Remove(inv);
                if (inv.owner.destroyed || !inv.owner.go.ActiveInHierarchy) continue;
                MethodInfo m = EngineLoop.Method(inv.owner.GetType(), inv.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
                else EngineLoop.Call(inv.owner, m, null);
            }
        }

        internal static void Clear() { coroutines.Clear(); invocations.Clear(); }
    }
}
