/*
 * Drives an animation state machine: SetNextState queues a state and animation, and NextState
 * starts the queued state's coroutine, found by reflection on the runtime type. The bool
 * properties wrap private flags for other components to read and set.
 */
using System.Reflection;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHState : MonoBehaviour
{
    public DHState()
    {
    }

    private bool bdoubletap;
    private bool bpressbtn;
    private bool bAnimEnd;
    private bool bAnimSwordEnd;
    protected StateAnim m_eState;
    protected bool m_bAnimGameOver;
    protected AnimationID m_AnimationPrev;
    protected AnimationID m_AnimationNext;
    protected AnimationID m_AnimationCurrent;
    public bool m_bWhirlWindCancel;
    protected bool m_bRunWorking;
    protected bool m_bIdleWorking;
    public bool m_bSkillWhirlwind;
    protected bool m_bRider_IdleWorking;
    protected bool m_bRider_RunWorking;

    public bool m_bAnimSword
    {
        get
        {
            return this.bAnimSwordEnd;
        }
        set
        {
            this.bAnimSwordEnd = value;
        }
    }

    public bool m_bAnimationing
    {
        get
        {
            return this.bAnimEnd;
        }
        set
        {
            this.bAnimEnd = value;
        }
    }

    public StateAnim m_StateAnim
    {
        get
        {
            return this.m_eState;
        }
    }

    public bool m_bAnimPressButton
    {
        get
        {
            return this.bpressbtn;
        }
        set
        {
            this.bpressbtn = value;
        }
    }

    public bool m_bDoubleTap
    {
        get
        {
            return this.bdoubletap;
        }
        set
        {
            this.bdoubletap = value;
        }
    }

    protected void NextState(int i)
    {
        // A state value X resolves to a non-public instance method X_STATE on the subclass, which
        // must take no parameters and return IEnumerator, or the Invoke or cast fails.
        string methodName = this.m_eState.ToString() + "_STATE";
        MethodInfo method = base.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic);
        this.m_AnimationCurrent = this.m_AnimationNext;
        base.StartCoroutine((IEnumerator)method.Invoke(this, null));
    }

    protected void SetNextState(StateAnim InNext, AnimationID InNextAnimation)
    {
        // A request for the animation already queued is ignored entirely, including a different
        // InNext state.
        if (this.m_AnimationNext == InNextAnimation)
        {
            return;
        }
        // Prev takes the animation current now, not the one previously queued.
        this.m_AnimationPrev = this.m_AnimationCurrent;
        this.m_AnimationNext = InNextAnimation;
        this.m_eState = InNext;
    }
}
