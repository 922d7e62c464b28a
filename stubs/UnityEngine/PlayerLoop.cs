// A plain stand-in for the Unity engine, which is not rebuilt here: time, coroutines, the player loop and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float time => (float)PlayerLoop.Now;

        public static float timeSinceLevelLoad => (float)(PlayerLoop.Now - PlayerLoop.levelStart);

        // The fixed step inside FixedUpdate and the contact step, the frame's scaled time elsewhere.
        public static float deltaTime => PlayerLoop.inFixedStep ? (float)PlayerLoop.Step : (float)PlayerLoop.frameDelta;

        public static float fixedDeltaTime => (float)PlayerLoop.Step;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    // The host's side of the engine: one call a frame of 0.02 s real time.
    public static class PlayerLoop
    {
        public const double Step = 0.02;

        // The host's physics, run after each FixedUpdate.
        public static Action ContactStep;

        internal static double realTime, scaledTime, levelStart, frameDelta;
        internal static long fixedSteps;
        internal static bool inFixedStep;

        internal static double Now => inFixedStep ? levelStart + fixedSteps * Step : scaledTime;

        internal sealed class Routine
        {
            internal readonly MonoBehaviour owner;
            internal readonly IEnumerator body;

            internal Routine(MonoBehaviour owner, IEnumerator body)
            {
                this.owner = owner;
                this.body = body;
            }
        }

        static List<Routine> nextFrame = new List<Routine>();
        static readonly PriorityQueue<Routine, double> scaledWaits = new PriorityQueue<Routine, double>();
        static readonly PriorityQueue<Routine, double> realtimeWaits = new PriorityQueue<Routine, double>();

        // A new world: no objects, no routines, no input, every clock at 0.
        public static void Reset()
        {
            realTime = scaledTime = frameDelta = 0;
            Time.timeScale = 1f;
            Input.Clear();
            NewLevel();
        }

        // Every object and routine of the old scene goes, and level time starts again at 0.
        internal static void NewLevel()
        {
            Object.scene.ToList().ForEach(Object.Destroy);
            nextFrame.Clear();
            scaledWaits.Clear();
            realtimeWaits.Clear();
            levelStart = scaledTime;
            fixedSteps = 0;
        }

        public static void RunFrame()
        {
            var resumeNow = nextFrame;
            nextFrame = new List<Routine>();
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }

            realTime += Step;
            frameDelta = Step * Time.timeScale;
            scaledTime += frameDelta;
            while (levelStart + (fixedSteps + 1) * Step <= scaledTime + 1e-9)
            {
                fixedSteps++;
                inFixedStep = true;
                Send("FixedUpdate");
                ContactStep?.Invoke();
                inFixedStep = false;
            }
            Send("Update");

            resumeNow.ForEach(Run);
            var due = Due(scaledWaits, scaledTime).Concat(Due(realtimeWaits, realTime)).ToList();
            due.ForEach(Run);
            SceneManagement.SceneManager.LoadPending();
        }

        static List<Routine> Due(PriorityQueue<Routine, double> waits, double now)
        {
            var due = new List<Routine>();
            while (waits.TryPeek(out var routine, out var wake) && wake <= now + 1e-9)
            {
                due.Add(waits.Dequeue());
            }
            return due;
        }

        static List<MonoBehaviour> Behaviours() => Object.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Send(string message)
        {
            foreach (var behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.alive)
                {
                    behaviour.Call(message);
                }
            }
        }

        // Runs the routine up to its next yield and files it by what it waits for; a routine whose object is gone stops.
        internal static void Run(Routine routine)
        {
            if (!routine.owner.alive)
            {
                return;
            }
            try
            {
                if (!routine.body.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            switch (routine.body.Current)
            {
                case WaitForSeconds wait:
                    scaledWaits.Enqueue(routine, Now + wait.seconds);
                    break;
                case WaitForSecondsRealtime wait:
                    realtimeWaits.Enqueue(routine, realTime + wait.seconds);
                    break;
                default:
                    nextFrame.Add(routine);
                    break;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The host's scene builder, run each time a scene loads.
        public static Action Builder;

        static Scene active;
        static string pending;

        public static Scene GetActiveScene() => active;

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            PlayerLoop.NewLevel();
            active.name = pending;
            pending = null;
            Builder();
        }
    }
}
