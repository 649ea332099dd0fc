// Stand-in for Unity's player loop (stand-in only, no Unity counterpart): the host and tests run frames with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public Coroutine handle;
            public object waitingOn;
            public float resumeAt;
            public int yieldedAtFrame;
        }

        class PendingDestroy
        {
            public Object target;
            public float due;
        }

        /// <summary>
        /// Each frame moves time on by exactly this step, while Unity's frame time follows the real
        /// clock.
        /// </summary>
        public const float Step = 0.1f;
        public static float time;
        internal static int frameCount;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();

        // The live scene objects, for the host to print.
        public static IEnumerable<GameObject> SceneObjects
        {
            get { return objects.ToArray(); }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        public static void RunFor(float seconds)
        {
            float end = time + seconds;
            while (!Due(end)) Frame();
        }

        // Forgets the scene (its objects count as destroyed), pending work, cached prefabs and input.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            time = 0f;
            frameCount = 0;
            Resources.ClearCache();
            Input.Reset();
            SceneManager.activeSceneName = "";
        }

        static bool Due(float at)
        {
            return at <= time + 0.0001f;
        }

        static void Frame()
        {
            time += Step;
            frameCount++;

            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
                }
            }
            foreach (MonoBehaviour mb in scripts)
            {
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.started && Runs(mb)) Call(mb, "Update");
            }

            foreach (Invocation invocation in invokes.ToArray())
            {
                if (!Due(invocation.due)) continue;
                invokes.Remove(invocation);
                if (!invocation.target.destroyed) Call(invocation.target, invocation.method);
            }

            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && Ready(routine)) Advance(routine);
            }

            foreach (PendingDestroy pending in destroys.ToArray())
            {
                if (!Due(pending.due)) continue;
                destroys.Remove(pending);
                Object.DestroyNow(pending.target);
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static void ScheduleInvoke(MonoBehaviour target, string method, float due)
        {
            invokes.Add(new Invocation { target = target, method = method, due = due });
        }

        internal static void ScheduleDestroy(Object target, float due)
        {
            destroys.Add(new PendingDestroy { target = target, due = due });
        }

        // Runs the routine to its first yield now, as Unity does.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            // Unity refuses to start a coroutine on an inactive GameObject and logs an error, but
            // this starts it whatever the owner's state.
            Routine routine = new Routine { owner = owner, body = body, handle = new Coroutine() };
            routines.Add(routine);
            Advance(routine);
            return routine.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (ReferenceEquals(routine.owner, owner)) Finish(routine);
            }
        }

        static void Finish(Routine routine)
        {
            routines.Remove(routine);
            routine.handle.done = true;
        }

        static bool Ready(Routine routine)
        {
            if (frameCount <= routine.yieldedAtFrame) return false;
            if (routine.waitingOn is WaitForSeconds) return Due(routine.resumeAt);
            if (routine.waitingOn is AsyncOperation) return ((AsyncOperation)routine.waitingOn).isDone;
            if (routine.waitingOn is Coroutine) return ((Coroutine)routine.waitingOn).done;
            return true;
        }

        static void Advance(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch
            {
                Finish(routine);
                // The routine ends and the exception leaves the frame, so the rest of that frame's
                // work is skipped; Unity logs a coroutine's exception and carries on.
                throw;
            }
            if (!more)
            {
                Finish(routine);
                return;
            }
            object yielded = routine.body.Current;
            routine.yieldedAtFrame = frameCount;
            routine.waitingOn = yielded;
            if (yielded is WaitForSeconds) routine.resumeAt = time + ((WaitForSeconds)yielded).seconds;
            if (yielded is IEnumerator) routine.waitingOn = StartCoroutine(routine.owner, (IEnumerator)yielded);
        }

        // Calls a parameterless method by name, private ones and those of base classes too; false if there is none.
        internal static bool Call(object target, string methodName)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null) continue;
                try
                {
                    method.Invoke(target, null);
                }
                catch (TargetInvocationException e)
                {
                    // A script's exception escapes to the host's RunFrames or RunFor call and cuts
                    // the frame short, while Unity logs it and goes on with the other scripts.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return true;
            }
            return false;
        }
    }
}
