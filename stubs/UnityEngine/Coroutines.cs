// Stand-in for UnityEngine (the Unity host is not available here): coroutine scheduler, yield instructions and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Seconds, EndOfFrame, Fixed, Routine, Poll }

        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal Wait wait;
        internal int frame;        // Time.frameCount when it yielded
        internal long pass;        // scheduler pass during which it yielded
        internal float until;
        internal Func<bool> poll;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
    }

    internal static class Coroutines
    {
        internal enum Phase { Update, EndOfFrame, Fixed }

        static List<Coroutine> running = new List<Coroutine>();
        static long pass;

        internal static void Reset() { running = new List<Coroutine>(); pass = 0; }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (owner == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            co.stack.Push(routine);
            running.Add(co);
            Step(co);
            return co;
        }

        // Runs the coroutine until it waits on something or ends.
        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                co.frame = Time.frameCount;
                co.pass = pass;
                switch (top.Current)
                {
                    case null: co.wait = Coroutine.Wait.Frame; return;
                    case WaitForSeconds w: co.wait = Coroutine.Wait.Seconds; co.until = Time.time + w.seconds; return;
                    case WaitForEndOfFrame _: co.wait = Coroutine.Wait.EndOfFrame; return;
                    case WaitForFixedUpdate _: co.wait = Coroutine.Wait.Fixed; return;
                    case Coroutine other:
                        if (other.done) { co.wait = Coroutine.Wait.Frame; return; }
                        co.wait = Coroutine.Wait.Routine;
                        other.waiters.Add(co);
                        return;
                    case IEnumerator nested: co.stack.Push(nested); continue;
                    case WWW www: co.wait = Coroutine.Wait.Poll; co.poll = () => www.isDone; return;
                    case AsyncOperation op: co.wait = Coroutine.Wait.Poll; co.poll = () => op.isDone; return;
                    default: co.wait = Coroutine.Wait.Frame; return;
                }
            }
        }

        static void Finish(Coroutine co)
        {
            if (co.done) return;
            co.done = true;
            co.stack.Clear();
            foreach (var w in co.waiters.ToArray())
                if (!w.done && w.wait == Coroutine.Wait.Routine) Step(w);
            co.waiters.Clear();
        }

        internal static void Resume(Phase phase)
        {
            pass++;
            foreach (var co in running.ToArray())
            {
                if (co.done) continue;
                if (co.owner == null) { Finish(co); continue; }
                if (co.pass >= pass) continue;
                bool ready;
                switch (co.wait)
                {
                    case Coroutine.Wait.Frame: ready = phase == Phase.Update && co.frame < Time.frameCount; break;
                    case Coroutine.Wait.Seconds: ready = phase == Phase.Update && co.frame < Time.frameCount && Time.time >= co.until - 1e-5f; break;
                    case Coroutine.Wait.Poll: ready = phase == Phase.Update && co.poll(); break;
                    case Coroutine.Wait.EndOfFrame: ready = phase == Phase.EndOfFrame; break;
                    case Coroutine.Wait.Fixed: ready = phase == Phase.Fixed; break;
                    default: ready = false; break;
                }
                if (ready) Step(co);
            }
            running.RemoveAll(c => c.done);
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (var co in running.ToArray())
                if (!co.done && ReferenceEquals(co.owner, owner) && which(co)) Finish(co);
        }
    }

    internal static class Invokes
    {
        class Entry { public MonoBehaviour owner; public string method; public float due, rate; public bool cancelled; }

        static List<Entry> entries = new List<Entry>();

        internal static void Reset() => entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float time, float rate)
            => entries.Add(new Entry { owner = owner, method = method, due = Time.time + time, rate = rate });

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            foreach (var e in entries)
                if (ReferenceEquals(e.owner, owner) && (method == null || e.method == method)) e.cancelled = true;
            entries.RemoveAll(e => e.cancelled);
        }

        internal static void Run()
        {
            foreach (var e in entries.ToArray())
            {
                if (e.cancelled) continue;
                if (e.owner == null) { e.cancelled = true; continue; }
                if (Time.time < e.due) continue;
                if (e.rate > 0f) e.due += e.rate; else e.cancelled = true;
                var m = Messages.Magic(e.owner.GetType(), e.method, 0);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                    continue;
                }
                Messages.Call(e.owner, m, null);
            }
            entries.RemoveAll(e => e.cancelled);
        }
    }
}
