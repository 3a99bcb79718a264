// Stand-in for Unity's MonoBehaviour: Invoke/InvokeRepeating by method name and coroutines, run by the player's frame loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        class Pending { public string method; public float due; public float rate; }

        internal bool awoken, started;
        List<Pending> mInvokes = new List<Pending>();
        List<Coroutine> mCoroutines = new List<Coroutine>();

        internal void ResetRuntime()
        {
            awoken = started = false;
            mInvokes = new List<Pending>();
            mCoroutines = new List<Coroutine>();
        }

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { mInvokes.Add(new Pending { method = methodName, due = Time.time + time, rate = -1 }); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // A negative repeatRate makes TickInvokes treat this as a one-shot Invoke, and a rate
            // of zero makes it fire on every frame. Unity instead rejects a repeat rate that is
            // not above a small minimum.
            mInvokes.Add(new Pending { method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() { mInvokes.Clear(); }
        public void CancelInvoke(string methodName) { mInvokes.RemoveAll(p => p.method == methodName); }
        public bool IsInvoking(string methodName) { return mInvokes.Exists(p => p.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            mCoroutines.Add(c);
            if (!c.Step(this)) mCoroutines.Remove(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in mCoroutines) c.done = true;
            mCoroutines.Clear();
        }

        internal void TickInvokes()
        {
            foreach (Pending p in mInvokes.ToArray())
            {
                if (destroyed) return;
                if (p.due > Time.time + 0.0001f || !mInvokes.Contains(p)) continue;
                if (p.rate < 0) mInvokes.Remove(p);
                else p.due = Mathf.Max(p.due + p.rate, Time.time + 0.0001f);
                Engine.Send(this, p.method);
            }
        }

        internal void TickCoroutines()
        {
            foreach (Coroutine c in mCoroutines.ToArray())
            {
                if (destroyed) return;
                if (c.done || c.frame == Time.frameCount || !c.Ready()) continue;
                if (!c.Step(this)) mCoroutines.Remove(c);
            }
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        object mWait;
        float mResumeAt;
        internal bool done;
        internal int frame;

        internal Coroutine(IEnumerator routine) { mStack.Push(routine); }

        internal bool Ready()
        {
            if (mWait is WaitForSeconds) return Time.time + 0.0001f >= mResumeAt;
            if (mWait is AsyncOperation op) return op.isDone;
            if (mWait is Coroutine c) return c.done;
            return true;
        }

        internal bool Step(MonoBehaviour owner)
        {
            frame = Time.frameCount;
            while (mStack.Count > 0)
            {
                IEnumerator top = mStack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (System.Exception e) { Player.Error(e); done = true; return false; }
                if (!more) { mStack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator inner) { mStack.Push(inner); continue; }
                mWait = y;
                if (y is WaitForSeconds w) mResumeAt = Time.time + w.seconds;
                return true;
            }
            done = true;
            return false;
        }
    }
}
