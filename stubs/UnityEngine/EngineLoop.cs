// Stand-in for Unity's player loop, Time and coroutines. EngineLoop is the stand-in's own (no Unity
// name): the host calls Step or Run to play frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        internal static double time;

        // One frame: pending Starts, Updates (the tween runner among them), then coroutines.
        public static void Step(float deltaTime)
        {
            frame++;
            time += deltaTime;
            Time.time = (float)time;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.live && !mb.started)
                {
                    mb.started = true;
                    if (mb.Send("Start") is IEnumerator routine)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.live && mb.started)
                {
                    mb.Send("Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && c.Ready())
                {
                    c.Resume();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        // Frames of 1/60 s covering the given time.
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 60f - 0.001f);
            for (int i = 0; i < frames; i++)
            {
                Step(1f / 60f);
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    // A running coroutine; a yielded IEnumerator runs nested inside it.
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal bool done;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object wait;
        private int frame;
        private double until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        // Never in the frame it yielded in; small tolerance so 6 frames of 1/60 s cover 0.1 s.
        internal bool Ready()
        {
            if (EngineLoop.frame <= frame)
            {
                return false;
            }
            switch (wait)
            {
                case WaitForSeconds _: return EngineLoop.time >= until - 1e-4;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        internal void Resume()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                // An exception from MoveNext escapes Resume and, with it, Step or StartCoroutine.
                // Unity logs the exception and ends only that coroutine.
                if (!top.MoveNext())
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                wait = top.Current;
                frame = EngineLoop.frame;
                if (wait is WaitForSeconds w)
                {
                    until = EngineLoop.time + w.seconds;
                }
                return;
            }
        }
    }
}
