// Stand-in only, not part of Unity's API: the host's part of the Unity player. It holds the scenes,
// runs frames on engine time and lets the example and the tests press a key, add a touch and click
// a button, as a player would.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float repeat;
        }

        /// <summary>
        /// Continuations posted here run on the frame loop, as under Unity's synchronization context.
        /// </summary>
        private class FrameContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => posted.Enqueue(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => d(state);
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> kept = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        internal static string sceneName = "";
        internal static string pendingScene;
        internal static bool quit;
        internal static List<string> keys = new List<string>();
        internal static List<Touch> touches = new List<Touch>();
        private static List<string> pressedKeys = new List<string>();
        private static List<Touch> addedTouches = new List<Touch>();
        private static readonly FrameContext context = new FrameContext();

        /// <summary>
        /// Engine time in seconds since the first scene was made.
        /// </summary>
        public static float time { get; private set; }

        /// <summary>
        /// True once Application.Quit was called.
        /// </summary>
        public static bool HasQuit => quit;

        /// <summary>
        /// Drops every object (kept ones too), pending call and input, and makes the first scene.
        /// </summary>
        public static void Start(string firstScene)
        {
            foreach (var go in kept.Concat(roots).ToList())
                DestroyNow(go);
            roots.Clear();
            kept.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            posted.Clear();
            pressedKeys.Clear();
            addedTouches.Clear();
            pendingScene = null;
            quit = false;
            time = 0;
            sceneName = firstScene;
        }

        /// <summary>
        /// Runs frames for the given engine time at a fixed step, or until the game quits.
        /// </summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            float end = time + seconds;
            while (time < end && !quit)
                NextFrame(step);
        }

        /// <summary>
        /// Runs frames until the condition holds, waiting a moment of real time in each frame so
        /// that a reply from a server can arrive. Returns whether the condition was met.
        /// </summary>
        public static bool RunUntil(Func<bool> done, float maxSeconds, float step = 0.02f)
        {
            float end = time + maxSeconds;
            while (!done() && time < end && !quit)
            {
                NextFrame(step);
                if (posted.IsEmpty)
                    Thread.Sleep(1);
            }
            return done();
        }

        private static void NextFrame(float step)
        {
            Enter(Frame);
            time += step;
        }

        /// <summary>
        /// Presses a key: Input.GetKeyDown(name) is true during the next frame.
        /// </summary>
        public static void PressKey(string name) => pressedKeys.Add(name);

        /// <summary>
        /// Adds a touch that begins at the position, seen by Input during the next frame.
        /// </summary>
        public static void AddTouch(Vector2 position) => addedTouches.Add(new Touch { phase = TouchPhase.Began, position = position });

        /// <summary>
        /// Clicks the button on the object or below it; like a pointer click, it reaches onClick only
        /// when the button is active and interactable. Returns whether it did.
        /// </summary>
        public static bool Click(GameObject target)
        {
            var button = target.GetComponentInChildren<UI.Button>();
            if (!button.gameObject.activeInHierarchy || !button.interactable)
                return false;
            Enter(() => Safe(button.onClick.Invoke));
            return true;
        }

        private static void Enter(Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                action();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private static void Frame()
        {
            keys = pressedKeys;
            touches = addedTouches;
            pressedKeys = new List<string>();
            addedTouches = new List<Touch>();

            var behaviours = SceneObjects().SelectMany(x => x.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(x => x.awoken && !x.started).ToList())
            {
                if (behaviour.Alive && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Message(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours.Where(x => x.started))
            {
                if (behaviour.Alive && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    Message(behaviour, "Update");
            }

            foreach (var invocation in invokes.Where(x => x.due <= time).OrderBy(x => x.due).ToList())
            {
                if (!invokes.Contains(invocation))
                    continue;
                if (invocation.repeat > 0)
                    invocation.due += invocation.repeat;
                else
                    invokes.Remove(invocation);
                Message(invocation.target, invocation.method);
            }

            foreach (var coroutine in coroutines.Where(x => x.resume <= time).ToList())
            {
                coroutines.Remove(coroutine);
                if (coroutine.owner.Alive && coroutine.owner.gameObject.activeInHierarchy)
                    Step(coroutine);
            }

            for (int count = posted.Count; count > 0 && posted.TryDequeue(out var action); count--)
                Safe(action);

            foreach (var obj in destroyQueue.ToList())
            {
                if (obj is GameObject go)
                    DestroyNow(go);
                else if (obj is Component component)
                    DestroyNow(component);
            }
            destroyQueue.Clear();

            if (pendingScene != null)
            {
                sceneName = pendingScene;
                pendingScene = null;
                foreach (var go in roots.ToList())
                    DestroyNow(go);
                SceneManager.RaiseLoaded(new Scene(sceneName));
            }
            keys = new List<string>();
            touches = new List<Touch>();
        }

        internal static void Step(Coroutine coroutine)
        {
            bool more = false;
            Safe(() => more = coroutine.routine.MoveNext());
            if (!more)
                return;
            var wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resume = time + (wait?.seconds ?? 0.0001f);
            coroutines.Add(coroutine);
        }

        /// <summary>
        /// Every object of the loaded scene and of DontDestroyOnLoad, parents before children.
        /// </summary>
        internal static IEnumerable<GameObject> SceneObjects()
        {
            return kept.Concat(roots).ToList().SelectMany(Tree).Where(x => x.Alive);
        }

        private static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var item in Tree(child.gameObject))
                    yield return item;
        }

        private static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
                return;
            foreach (var child in go.transform.children.ToList())
                DestroyNow(child.gameObject);
            foreach (var component in go.components.ToList())
                DestroyNow(component);
            go.destroyed = true;
            go.transform.parentTransform?.children.Remove(go.transform);
            roots.Remove(go);
            kept.Remove(go);
        }

        private static void DestroyNow(Component component)
        {
            if (component.destroyed)
                return;
            component.destroyed = true;
            if (component is MonoBehaviour behaviour && behaviour.awoken)
                Message(behaviour, "OnDestroy");
            invokes.RemoveAll(x => x.target == component);
            coroutines.RemoveAll(x => x.owner == component);
        }

        /// <summary>
        /// Calls a message method (private ones too) by name; an exception is logged and the frame
        /// goes on, as in Unity. Returns whether the component has the method.
        /// </summary>
        internal static bool Message(MonoBehaviour target, string methodName)
        {
            for (Type type = target.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    Safe(() => method.Invoke(target, null));
                    return true;
                }
            }
            return false;
        }

        internal static void Safe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                var inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                Debug.LogException(inner);
            }
        }
    }
}
