// Stands in for the Unity engine, which is not here: script components, their invokes and
// coroutines, and the frames that the engine would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;
        List<Routine> routines = new List<Routine>();
        List<Repeat> repeats = new List<Repeat>();

        class Routine
        {
            public IEnumerator steps;
            public float resumeAt;
        }

        class Repeat
        {
            public string methodName;
            public float dueAt;
            public float rate;
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Step(new Routine { steps = routine });
        }

        public void StartCoroutine(string methodName)
        {
            Call(Method(methodName), null);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            repeats.Add(new Repeat { methodName = methodName, dueAt = Time.time + time, rate = repeatRate });
        }

        internal MethodInfo Method(string methodName)
        {
            return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        // Calls a script's method as the engine does: one that returns IEnumerator runs as a
        // coroutine, and an exception is written out without stopping the frame.
        internal void Call(MethodInfo method, object[] arguments)
        {
            try
            {
                IEnumerator routine = method.Invoke(this, arguments) as IEnumerator;
                if (routine != null)
                {
                    StartCoroutine(routine);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.InnerException ?? e);
            }
        }

        void Step(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
            routines.Add(routine);
        }

        // Runs the invokes that are due, then the coroutines whose wait has run out.
        internal void RunDue()
        {
            foreach (Repeat repeat in repeats.ToArray())
            {
                if (repeat.dueAt <= Time.time)
                {
                    repeat.dueAt += repeat.rate;
                    Call(Method(repeat.methodName), null);
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.resumeAt <= Time.time)
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's part, for the example and the tests: the build list's scene names, and the
    /// frames.
    /// </summary>
    public static class EngineHost
    {
        public static string[] buildScenes = new string[0];

        // Runs frames of deltaTime for that many seconds: Start once before the first Update of
        // each enabled script of each active object, then Update, LateUpdate, the due invokes and
        // the coroutines.
        public static void Run(float seconds, float deltaTime = 1f / 16f)
        {
            for (int frame = (int)Math.Round(seconds / deltaTime); frame > 0; frame--)
            {
                Time.deltaTime = deltaTime;
                Time.time += deltaTime;
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    if (!behaviour.started && Enabled(behaviour))
                    {
                        behaviour.started = true;
                        Send(behaviour, "Start");
                    }
                }
                foreach (string methodName in new string[] { "Update", "LateUpdate" })
                {
                    foreach (MonoBehaviour behaviour in Behaviours())
                    {
                        if (behaviour.started && Enabled(behaviour))
                        {
                            Send(behaviour, methodName);
                        }
                    }
                }
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    if (behaviour.gameObject.live)
                    {
                        behaviour.RunDue();
                    }
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in SceneManager.objects)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            return behaviours;
        }

        static bool Enabled(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.live;
        }

        static void Send(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.Method(methodName);
            if (method != null)
            {
                behaviour.Call(method, null);
            }
        }
    }
}
