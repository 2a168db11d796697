// Stand-in for Unity's coroutine scheduler and Invoke (the engine is not rebuilt): a coroutine runs to its first
// yield when started and is resumed by the engine loop at the point of the frame its yield asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static partial class EngineCore
    {
        // ---------------------------------------------------------------- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { LogException(e); co.m_Done = true; return; }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
                    continue;
                }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { co.m_Stack.Push(nested); continue; }
                SetWait(co, y);
                return;
            }
        }

        static void SetWait(Coroutine co, object y)
        {
            co.m_Condition = null;
            co.m_ReadyFrame = Time.frameCount + 1;
            if (y is WaitForSeconds)
            {
                co.m_WaitKind = 1;
                co.m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                co.m_WaitKind = 2;
                co.m_ReadyFrame = s_InFrame && s_Phase == 0 ? Time.frameCount : Time.frameCount + 1;
            }
            else if (y is WaitForFixedUpdate) co.m_WaitKind = 3;
            else if (y is Coroutine)
            {
                Coroutine other = (Coroutine)y;
                co.m_WaitKind = 4;
                co.m_Condition = () => other.m_Done;
            }
            else if (y is AsyncOperation)
            {
                AsyncOperation op = (AsyncOperation)y;
                co.m_WaitKind = 4;
                co.m_Condition = () => op.isDone;
            }
            else co.m_WaitKind = 0;
        }

        static void ResumeCoroutines(int kind)
        {
            Coroutine[] snapshot = s_Coroutines.ToArray();
            foreach (Coroutine co in snapshot)
            {
                // Only a destroyed owner is skipped here. Unity also stops a behaviour's
                // coroutines when its GameObject is deactivated, and this loop does not test for
                // that.
                if (co.m_Done || co.m_Owner.m_Destroyed) continue;
                bool ready;
                switch (co.m_WaitKind)
                {
                    case 0: ready = kind == 0 && Time.frameCount >= co.m_ReadyFrame; break;
                    case 1: ready = kind == 0 && Time.frameCount >= co.m_ReadyFrame && Time.time >= co.m_WaitUntil; break;
                    case 2: ready = kind == 2 && Time.frameCount >= co.m_ReadyFrame; break;
                    case 3: ready = kind == 3; break;
                    default: ready = kind == 0 && SafeCondition(co); break;
                }
                if (ready) Step(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static bool SafeCondition(Coroutine co)
        {
            try { return co.m_Condition == null || co.m_Condition(); }
            catch (Exception e) { LogException(e); return true; }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in s_Coroutines)
                if (ReferenceEquals(co.m_Owner, owner) && !co.m_Done && which(co)) co.m_Done = true;
        }

        // ---------------------------------------------------------------- invoke
        internal static void AddInvoke(MonoBehaviour b, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { Owner = b, Method = method, Time = Time.time + Math.Max(0f, time), Repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour b, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (ReferenceEquals(e.Owner, b) && (method == null || e.Method == method)) e.Dead = true;
        }
        internal static bool IsInvoking(MonoBehaviour b, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (!e.Dead && ReferenceEquals(e.Owner, b) && (method == null || e.Method == method)) return true;
            return false;
        }
        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Dead) continue;
                if (e.Owner.m_Destroyed) { e.Dead = true; continue; }
                if (Time.time < e.Time) continue;
                if (e.Repeat > 0f) e.Time += e.Repeat; else e.Dead = true;
                MethodInfo m = Pick(Methods(e.Owner.GetType(), e.Method), false, null);
                if (m == null || m.GetParameters().Length != 0)
                {
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                    continue;
                }
                object r = Invoke(e.Owner, m, null);
                if (r is IEnumerator && !e.Owner.m_Destroyed && e.Owner.m_GameObject.activeInHierarchy) StartCoroutine(e.Owner, (IEnumerator)r, null);
            }
            s_Invokes.RemoveAll(x => x.Dead);
        }
    }
}
