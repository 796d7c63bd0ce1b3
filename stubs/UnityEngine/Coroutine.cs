// Stand-in for UnityEngine.Coroutine and the yield instructions that coroutines wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Root;
        internal bool Done;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _wait;
        private float _since;
        private int _frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Root = routine;
            _stack.Push(routine);
        }

        internal bool IsReady(EngineLoop.Phase phase)
        {
            switch (_wait)
            {
                case WaitForEndOfFrame _:
                    return phase == EngineLoop.Phase.EndOfFrame;
                case WaitForFixedUpdate _:
                    return phase == EngineLoop.Phase.Fixed;
                case WaitForSeconds w:
                    return phase == EngineLoop.Phase.Update && Time.frameCount > _frame && Time.time >= _since + w.Seconds;
                case WaitForSecondsRealtime w:
                    return phase == EngineLoop.Phase.Update && Time.frameCount > _frame && Time.unscaledTime >= _since + w.Seconds;
                case Coroutine c:
                    return phase == EngineLoop.Phase.Update && c.Done;
                case CustomYieldInstruction y:
                    return phase == EngineLoop.Phase.Update && Time.frameCount > _frame && !y.keepWaiting;
                default:
                    return phase == EngineLoop.Phase.Update && Time.frameCount > _frame;
            }
        }

        internal void Step()
        {
            while (!Done)
            {
                var top = _stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    moved = false;
                    _stack.Clear();
                }
                if (Done) return;
                if (!moved)
                {
                    if (_stack.Count > 0) _stack.Pop();
                    if (_stack.Count == 0)
                    {
                        EngineLoop.Finish(this);
                        return;
                    }
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    _stack.Push(nested);
                    continue;
                }
                if (current is Coroutine c && c.Done) continue;
                _wait = current;
                _since = current is WaitForSecondsRealtime ? Time.unscaledTime : Time.time;
                _frame = Time.frameCount;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSecondsRealtime(float time)
        {
            Seconds = time;
        }

        /// <summary>
        /// This is always false here, because Coroutine.IsReady measures the wait against
        /// Time.unscaledTime instead. In Unity, keepWaiting itself stays true until the time has
        /// passed, so code that polls it directly gets false at once here.
        /// </summary>
        public override bool keepWaiting => false;
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitUntil(Func<bool> predicate)
        {
            _predicate = predicate;
        }

        public override bool keepWaiting => !_predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitWhile(Func<bool> predicate)
        {
            _predicate = predicate;
        }

        public override bool keepWaiting => _predicate();
    }
}
