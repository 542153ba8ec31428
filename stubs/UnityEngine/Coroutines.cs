// Stand-in for the Unity engine's coroutine scheduler and Invoke timers (the engine is not part of this
// project): yield null/0 resumes next frame, WaitForSeconds after game time, WaitForFixedUpdate after a fixed
// step, WaitForEndOfFrame at the end of the frame; a nested IEnumerator, a Coroutine, an AsyncOperation or a
// WWW is waited for until it is done (a coroutine that ends resumes the one waiting for it at once).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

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

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal Coroutines.Wait wait;
        internal float until;
        internal int frame;
        internal object waitingFor;
    }

    internal static class Coroutines
    {
        internal enum Wait { Frame, Seconds, FixedUpdate, EndOfFrame, Other }

        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static void Clear()
        {
            running.Clear();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName = null)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.isDestroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                // Unity's StartCoroutine logs this error and returns null. This stub instead
                // returns a Coroutine already marked done, so a caller never sees null here.
                return new Coroutine { done = true };
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            running.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            object current;
            try
            {
                if (!co.routine.MoveNext())
                {
                    Finish(co);
                    // As in Unity, a coroutine waiting for this one goes on at once.
                    foreach (Coroutine parent in running.Where(c => c.waitingFor == co).ToArray()) Step(parent);
                    return;
                }
                current = co.routine.Current;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(co);
                return;
            }
            co.waitingFor = null;
            co.frame = Time.frameCount;
            if (current is WaitForSeconds)
            {
                co.wait = Wait.Seconds;
                co.until = Time.time + ((WaitForSeconds)current).seconds;
            }
            else if (current is WaitForFixedUpdate)
            {
                co.wait = Wait.FixedUpdate;
            }
            else if (current is WaitForEndOfFrame)
            {
                co.wait = Wait.EndOfFrame;
            }
            else if (current is IEnumerator)
            {
                co.wait = Wait.Other;
                co.waitingFor = Start(co.owner, (IEnumerator)current);
            }
            else if (current is Coroutine || current is AsyncOperation || current is WWW)
            {
                co.wait = Wait.Other;
                co.waitingFor = current;
            }
            else
            {
                co.wait = Wait.Frame;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            running.Remove(co);
        }

        static bool Ready(Coroutine co, Wait phase)
        {
            if (co.wait == Wait.Frame) return phase == Wait.Frame && co.frame < Time.frameCount;
            if (co.wait == Wait.Seconds) return phase == Wait.Frame && Time.time >= co.until - 1e-5f;
            if (co.wait == Wait.FixedUpdate || co.wait == Wait.EndOfFrame) return phase == co.wait;
            if (phase != Wait.Frame) return false;
            if (co.waitingFor is Coroutine) return ((Coroutine)co.waitingFor).done;
            if (co.waitingFor is AsyncOperation) return ((AsyncOperation)co.waitingFor).isDone;
            if (co.waitingFor is WWW) return ((WWW)co.waitingFor).isDone;
            return true;
        }

        internal static void Resume(Wait phase)
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.done) continue;
                if (co.owner.isDestroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    Finish(co);
                    continue;
                }
                if (Ready(co, phase)) Step(co);
            }
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in running.Where(c => c.owner == owner && c.routine == routine).ToArray()) Finish(co);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && routine.owner == owner) Finish(routine);
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in running.Where(c => c.owner == owner && c.methodName == methodName).ToArray()) Finish(co);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in running.Where(c => c.owner == owner).ToArray()) Finish(co);
        }
    }

    internal static class Invokes
    {
        class Entry
        {
            internal MonoBehaviour owner;
            internal string name;
            internal float due;
            internal float repeat;
        }

        static readonly List<Entry> entries = new List<Entry>();

        internal static void Clear()
        {
            entries.Clear();
        }

        internal static void Add(MonoBehaviour owner, string name, float delay, float repeat)
        {
            entries.Add(new Entry { owner = owner, name = name, due = Time.time + Math.Max(0f, delay), repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string name)
        {
            entries.RemoveAll(e => e.owner == owner && (name == null || e.name == name));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return entries.Exists(e => e.owner == owner && (name == null || e.name == name));
        }

        internal static void Run()
        {
            foreach (Entry e in entries.OrderBy(x => x.due).ToArray())
            {
                if (!entries.Contains(e) || e.due > Time.time + 1e-5f) continue;
                if (e.owner.isDestroyed)
                {
                    entries.Remove(e);
                    continue;
                }
                if (e.repeat > 0f) e.due += e.repeat;
                else entries.Remove(e);
                Messages.CallWithoutParameters(e.owner, e.name);
            }
        }
    }
}
