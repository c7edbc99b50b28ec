// Stand-in for UnityEngine's Coroutine and the yield instructions (Unity is not here): a coroutine
// is a stack of enumerators that the frame loop resumes once what it yielded is over.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Unlike Unity's, which derives from CustomYieldInstruction and has a waitTime property, this
    /// derives from YieldInstruction and the frame loop checks realtimeSinceStartup itself.
    /// </summary>
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>Yielded, it holds the coroutine for as long as keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public void Reset()
        {
        }
    }

    /// <summary>
    /// Yielded, it holds the coroutine until isDone. Stand-ins that finish work later either
    /// call Complete() or override isDone and progress.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        private bool done;
        internal float progressValue;

        public virtual bool isDone => done;

        public virtual float progress => done ? 1f : progressValue;

        public bool allowSceneActivation { get; set; } = true;

        internal void Complete()
        {
            done = true;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingFor;
        private int resumeFrame;
        private double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        /// <summary>Whether what it yielded is over, in the normal or the end-of-frame pass.</summary>
        internal bool Ready(bool endOfFrame)
        {
            if (done || Time.frameCount < resumeFrame || endOfFrame != waitingFor is WaitForEndOfFrame)
            {
                return false;
            }
            switch (waitingFor)
            {
                case WaitForSeconds _:
                    return Time.time >= resumeTime;
                case WaitForSecondsRealtime _:
                    return Time.realtimeSinceStartup >= resumeTime;
                case Coroutine other:
                    return other.done;
                case AsyncOperation operation:
                    return operation.isDone;
                default:
                    return true;
            }
        }

        /// <summary>Runs the coroutine on to its next yield.</summary>
        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                    owner.StopCoroutine(this);
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        owner.StopCoroutine(this);
                        return;
                    }
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingFor = yielded;
                resumeFrame = Time.frameCount + 1;
                if (yielded is WaitForSeconds seconds)
                {
                    resumeTime = Time.time + seconds.seconds;
                }
                else if (yielded is WaitForSecondsRealtime realtime)
                {
                    resumeTime = Time.realtimeSinceStartup + realtime.seconds;
                }
                else if (yielded is WaitForEndOfFrame && !Engine.inEndOfFrame)
                {
                    resumeFrame = Time.frameCount;
                }
                return;
            }
        }
    }
}
