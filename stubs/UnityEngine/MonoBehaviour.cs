// Stand-in for UnityEngine.MonoBehaviour, its coroutines, Invoke and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Write("Coroutine couldn't be started because the game object '" + name + "' is inactive!", LogType.Error, System.Environment.StackTrace);
                return null;
            }
            // A null routine is not refused here: its first MoveNext in Step throws, which is
            // logged and ends the coroutine, and a finished Coroutine is still returned. Unity's
            // StartCoroutine throws a NullReferenceException for a null routine instead.
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }
        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            coroutines.Remove(routine);
        }
        public void StopAllCoroutines()
        {
            foreach (var c in coroutines) c.done = true;
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, at = Time.time + time });
        }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
        public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.target == this && i.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waiting;
        float waitUntil;
        int notBeforeFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        /// <summary>Whether the current wait is over; endOfFrame tells which phase asks.</summary>
        internal bool Ready(bool endOfFrame)
        {
            if (done) return false;
            if (waiting is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (Time.frameCount < notBeforeFrame) return false;
            if (waiting == null) return true;
            if (waiting is WaitForSeconds) return Time.time >= waitUntil;
            if (waiting is Coroutine c) return c.done;
            if (waiting is AsyncOperation op) return op.isDone;
            return true;
        }

        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Finish(); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    stack.Push(nested);
                    continue;
                }
                if (y is CustomYieldInstruction custom)
                {
                    if (!custom.keepWaiting) continue;
                    stack.Push(new WaitCustom(custom));
                    y = null;
                }
                waiting = y;
                notBeforeFrame = Time.frameCount + 1;
                // A WaitForSeconds sets no next-frame floor, so Ready can answer true in the frame
                // of the yield once Time.time reaches waitUntil; WaitForSeconds(0) can therefore
                // resume without a frame passing. In Unity, a WaitForSeconds resumes no sooner
                // than the next frame.
                if (y is WaitForSeconds w) { waitUntil = Time.time + w.seconds; notBeforeFrame = 0; }
                if (y is Coroutine || y is AsyncOperation) notBeforeFrame = 0;
                return;
            }
        }

        void Finish()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        sealed class WaitCustom : IEnumerator
        {
            readonly CustomYieldInstruction inner;
            public WaitCustom(CustomYieldInstruction inner) { this.inner = inner; }
            public object Current { get { return null; } }
            public bool MoveNext() { return inner.keepWaiting; }
            public void Reset() { }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        float until = -1;
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.realtimeSinceStartup + waitTime;
                bool wait = Time.realtimeSinceStartup < until;
                if (!wait) until = -1;
                return wait;
            }
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }
}
