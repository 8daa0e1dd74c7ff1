// Stand-in for the Unity engine: the player loop. Engine is the host hook, not Unity's: RunFrame runs
// one frame and RegisterPrefab turns an object into an asset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static float time;
        private static int frameCount;

        /// <summary>Runs one frame, seconds after the last: Start, Update, then the coroutines due.</summary>
        public static void RunFrame(float seconds)
        {
            time += seconds;
            frameCount++;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.state.enabled).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.state.started && b.state.enabled))
            {
                behaviour.state.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.state.enabled)) Call(behaviour, "Update");
            foreach (var behaviour in behaviours)
            {
                foreach (var routine in behaviour.state.routines.ToList())
                {
                    if (behaviour.state.enabled && behaviour.state.routines.Contains(routine) && frameCount >= routine.frame && time >= routine.time) Step(behaviour, routine);
                }
            }
        }

        /// <summary>Makes prefab an asset that never runs, found by Resources.Load under path.</summary>
        public static void RegisterPrefab(GameObject prefab, string path = null)
        {
            End(prefab);
            if (path != null) prefabs[path] = prefab;
        }

        /// <summary>
        /// Ending an object only marks it dead, drops it from the loop and raises OnDisable;
        /// OnDestroy is never called here, unlike Unity, which calls OnDestroy on a destroyed
        /// object's behaviours.
        /// </summary>
        internal static void End(GameObject gameObject)
        {
            gameObject.live = false;
            objects.Remove(gameObject);
            Refresh(gameObject);
            foreach (var child in gameObject.transform.children) End(child.gameObject);
        }

        /// <summary>Calls Awake and OnEnable on behaviours that became active, OnDisable on those that stopped.</summary>
        internal static void Refresh(GameObject gameObject)
        {
            bool active = gameObject.activeInHierarchy;
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                var state = behaviour.state;
                if (active && !state.enabled)
                {
                    if (!state.awoken)
                    {
                        state.awoken = true;
                        Call(behaviour, "Awake");
                    }
                    state.enabled = true;
                    Call(behaviour, "OnEnable");
                }
                else if (!active && state.enabled)
                {
                    state.enabled = false;
                    state.routines.Clear();
                    Call(behaviour, "OnDisable");
                }
            }
            foreach (var child in gameObject.transform.children.ToList()) Refresh(child.gameObject);
        }

        internal static void Call(MonoBehaviour behaviour, string methodName)
        {
            var key = (behaviour.GetType(), methodName);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = key.Item1; method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethod(methodName, Members, Type.EmptyTypes);
                }
                methods[key] = method;
            }
            // DoNotWrapExceptions lets an exception thrown by Awake, Start, Update or a message
            // escape and stop the rest of the frame, unlike Unity, which logs it and goes on with
            // the other behaviours.
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Step(MonoBehaviour behaviour, MonoBehaviour.Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                behaviour.state.routines.Remove(routine);
                return;
            }
            routine.frame = frameCount + 1;
            routine.time = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }
    }
}
