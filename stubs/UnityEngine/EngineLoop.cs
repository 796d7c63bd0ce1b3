// The engine's player loop, as a stand-in class of its own (not Unity API): the host and the tests
// drive it one frame at a time; it sends the messages, runs coroutines and tweens, and destroys.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<Behaviour> Behaviours = new List<Behaviour>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<(Object obj, float time)> Doomed = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> Methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static readonly LoopContext Context = new LoopContext();
        private static float _fixedAccumulator;
        internal static bool QuitRequested;

        // The steps that the physics and DOTween stand-ins hook into the frame, and what they drop on Reset.
        internal static Action PhysicsStep;
        internal static Action TweenStep;
        internal static event Action Resetting;

        /// <summary>Runs one frame with the given unscaled delta time.</summary>
        public static void Frame(float deltaTime)
        {
            // Each Frame installs the context on the thread that calls it. Before the first frame,
            // an await on that thread has no context and continues on the thread pool, unlike
            // Unity, where the main thread has the context from startup.
            SynchronizationContext.SetSynchronizationContext(Context);
            Time.Advance(deltaTime);
            RunStarts();
            _fixedAccumulator += Time.deltaTime;
            while (_fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                _fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                SendAll("FixedUpdate");
                PhysicsStep?.Invoke();
                Time.inFixedStep = false;
                Resume(Phase.Fixed);
            }
            RunStarts();
            SendAll("Update");
            Context.RunPosted();
            Resume(Phase.Update);
            TweenStep?.Invoke();
            SendAll("LateUpdate");
            Resume(Phase.EndOfFrame);
            foreach (var doomed in Doomed.Where(d => d.time <= Time.time).ToList())
            {
                Doomed.Remove(doomed);
                Object.DestroyImmediate(doomed.obj);
            }
            if (QuitRequested) Quit();
        }

        // As the player quits at the end of the frame: OnApplicationQuit, the quitting event, then
        // every object is destroyed (OnDisable, OnDestroy).
        private static void Quit()
        {
            QuitRequested = false;
            Broadcast("OnApplicationQuit");
            Application.RaiseQuitting();
            DestroyRoots();
        }

        private static void DestroyRoots()
        {
            foreach (var go in GameObject.All.Where(g => g.transform.parent == null).ToList()) go.DestroyNow();
        }

        /// <summary>Runs the loop for the given number of seconds at 60 frames a second.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = Mathf.RoundToInt(seconds * 60f); i < n; i++) Frame(1f / 60f);
        }

        /// <summary>Destroys every object and starts time again from zero, as a new start of the program.</summary>
        public static void Reset()
        {
            DestroyRoots();
            GameObject.All.Clear();
            QuitRequested = false;
            Behaviours.Clear();
            Coroutines.Clear();
            Doomed.Clear();
            _fixedAccumulator = 0;
            Time.Reset();
            Resources.Clear();
            Resetting?.Invoke();
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.awoken) return;
            b.awoken = true;
            Behaviours.Add(b);
            Send(b, "Awake");
            if (b.enabledValue && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void OnActivated(GameObject go)
        {
            foreach (var c in go.components.ToList())
            {
                if (!(c is Behaviour b) || b.destroyed || !go.activeInHierarchy) continue;
                if (!b.awoken) Wake(b);
                else if (b.enabledValue) Send(b, "OnEnable");
            }
            foreach (var child in go.transform.Children.ToList())
                if (child.gameObject.activeSelf && go.activeInHierarchy) OnActivated(child.gameObject);
        }

        internal static void OnDeactivated(GameObject go, bool recurse = true)
        {
            foreach (var c in go.components.ToList())
            {
                if (!(c is Behaviour b) || !b.awoken) continue;
                if (b.enabledValue) Send(b, "OnDisable");
                StopAllCoroutines(b);
            }
            if (!recurse) return;
            foreach (var child in go.transform.Children.ToList())
                if (child.gameObject.activeSelf) OnDeactivated(child.gameObject);
        }

        internal static void Forget(Component c)
        {
            if (c is Behaviour b)
            {
                Behaviours.Remove(b);
                StopAllCoroutines(b);
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            Doomed.Add((obj, Time.time + delay));
        }

        private static void RunStarts()
        {
            foreach (var b in Behaviours.ToList())
            {
                if (b.started || b.destroyed || !b.isActiveAndEnabled) continue;
                b.started = true;
                Send(b, "Start");
            }
        }

        private static void SendAll(string message)
        {
            foreach (var b in Behaviours.ToList())
                if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, message);
        }

        /// <summary>Sends a message to every awoken component of the scene, as the engine does for OnApplicationPause.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var b in Behaviours.ToList())
                if (!b.destroyed && b.isActiveAndEnabled) Send(b, message, args);
        }

        /// <summary>Calls a message on its most derived declaration, whatever its access; an IEnumerator result runs as a coroutine.</summary>
        public static object Send(object target, string message, params object[] args)
        {
            var method = FindMethod(target.GetType(), message, args.Length);
            if (method == null) return null;
            try
            {
                var result = method.Invoke(target, args);
                // Here the IEnumerator result of any message starts as a coroutine, Awake and
                // Update included. Unity runs such results as coroutines only for messages like
                // Start and ignores them for Awake and Update.
                if (result is IEnumerator routine && target is MonoBehaviour mb) return StartCoroutine(mb, routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        private static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            if (Methods.TryGetValue((type, name, argCount), out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethod);
                if (found != null) break;
            }
            return Methods[(type, name, argCount)] = found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            Coroutines.Add(co);
            co.Step();
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && routine.Owner == owner) Finish(routine);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in Coroutines.Where(c => c.Owner == owner && c.Root == routine).ToList()) Finish(co);
        }

        internal static void StopAllCoroutines(Behaviour owner)
        {
            foreach (var co in Coroutines.Where(c => c.Owner == owner).ToList()) Finish(co);
        }

        internal static void Finish(Coroutine co)
        {
            co.Done = true;
            Coroutines.Remove(co);
        }

        private static void Resume(Phase phase)
        {
            foreach (var co in Coroutines.ToList())
                if (!co.Done && co.IsReady(phase)) co.Step();
        }

        internal enum Phase
        {
            Fixed,
            Update,
            EndOfFrame
        }

        // Unity's synchronization context: the continuations of the game's awaits, and the exceptions
        // of its async void methods, run on the loop after Update; an exception is logged.
        private sealed class LoopContext : SynchronizationContext
        {
            private readonly ConcurrentQueue<(SendOrPostCallback, object)> _posted = new ConcurrentQueue<(SendOrPostCallback, object)>();

            /// <summary>
            /// Only Post is queued here. Send is inherited from the base class and runs the
            /// callback at once on the calling thread, while Unity's context runs a Send from
            /// another thread on the main thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => _posted.Enqueue((d, state));

            internal void RunPosted()
            {
                for (int n = _posted.Count; n > 0 && _posted.TryDequeue(out var posted); n--)
                {
                    try
                    {
                        posted.Item1(posted.Item2);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }
}
