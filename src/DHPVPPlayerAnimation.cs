/*
 * Drives a PVP character's legacy Animation component through coroutines named after its states.
 * Most of them play a clip, wait for a fixed time or a fraction of the clip's length, queue the
 * next state with SetNextState and hand over with NextState. Clip names come from the
 * player-animation CSV table, in the column chosen by m_eid, and are looked up by
 * (int)AnimationID. Other code changes state through SetDirectState, SetAllDirectState or
 * OnRevival. The routines share busy flags, such as m_bSkillsWorking, m_bAnimationing,
 * m_bIdleWorking and m_bSkillWhirlwind, which refuse interruptions and keep a routine from running
 * twice at once. Skill routines also post notifications, call sounds on the parent's
 * PVPPlayerManager and spin the clip object.
 */
using UnityEngine;

using System.Collections;
using System;
using DungeonDLL;

/// <summary>
/// m_eState, m_AnimationCurrent, m_bAnimGameOver and the other busy flags read here are not
/// declared in this class, so they come from DHState.
/// </summary>
public class DHPVPPlayerAnimation : DHState , IPlayer
{

    /// <summary>
    /// Set while the jump, hit-down, roll, skill, counter or whirlwind routine runs; while it is
    /// true, SetDirectState ignores requests unless InPlayerDie is passed.
    /// </summary>
    public bool m_bSkillsWorking = false;

    /// <summary>
    /// Last ID handed to PlayAnimation(AnimationID), recorded even when that call plays nothing;
    /// StopAnimation and GetCurrentAnim read it.
    /// </summary>
    AnimationID          m_AnimCurrentID = AnimationID.IDLE;

    /// <summary>
    /// Object carrying the Animation component, and the one the jump and whirlwind routines rotate;
    /// falls back to this object when left unset.
    /// </summary>
    public GameObject  m_objAnimatonClip;

    /// <summary>
    /// Chooses which CSV column supplies clip names; NONE makes setup return at once, leaving the
    /// name table null.
    /// </summary>
    public eID m_eid = eID.NONE;

    /// <summary>
    /// Clip names looked up by (int)AnimationID; a non-null table is never rebuilt, so it is filled
    /// only once.
    /// </summary>
    public string[] m_strArrayAnimName;

    /// <summary>
    /// Chooses the first state on enable: ATTACK_RND with ATK01 for a clone, APPEAR otherwise.
    /// </summary>
    public bool m_bClone = false;

    /// <summary>
    /// Parent transform, from which the sword, random-attack and whirlwind routines fetch
    /// PVPPlayerManager for sounds and the skill level.
    /// </summary>
    public Transform m_rootTran;

    /// <summary>
    /// Parity counter for auto-attack in ATTACK_RND_STATE; reseeded with a random value when the
    /// sword routine starts under auto-attack.
    /// </summary>
    int nCountAnimation = 0;

    public void OnIPlayerSetting()
    {
        if (m_eid == eID.NONE)
            return;
        
        // The CSV table must be loaded before its rows are read below.
        SingltonBase<DHGlobal>.Instance.LoadCSVData();


        if (m_strArrayAnimName == null)
        {
            m_strArrayAnimName = new string[DHGlobal.s_ScriptCSVPool.PlayerAnimInfo.Info_Row];

            // Row anm fills slot anm - 1, so slot i holds row i + 1 and row 0 is never read; with
            // Info_Row = 5, rows 1 to 4 fill slots 0 to 3 and slot 4 stays null.
            for (int anm = 1; anm < m_strArrayAnimName.Length; anm++)
            {
                switch (m_eid)
                {
                    case eID.WARRIOR:
                        m_strArrayAnimName[anm - 1] = DHGlobal.s_ScriptCSVPool.PlayerAnimInfo[anm].Anim_Warrior;
                        break;
                    case eID.FEMALE_ARCHER:
                        m_strArrayAnimName[anm - 1] = DHGlobal.s_ScriptCSVPool.PlayerAnimInfo[anm].Anim_Archer;
                        break;
                    // Any class other than the archer uses the warrior column.
                    default:
                        m_strArrayAnimName[anm - 1] = DHGlobal.s_ScriptCSVPool.PlayerAnimInfo[anm].Anim_Warrior;
                        break;
                }
            }
        }
    }

    void Start()
    {
        // Unity runs OnEnable before Start, so the table is usually built already and the null
        // check leaves this call only reloading the CSV.
        OnIPlayerSetting();
        m_bAnimGameOver = false;

       if (m_objAnimatonClip == null)
            m_objAnimatonClip = this.gameObject;

        if (m_strArrayAnimName != null)
        {
            // Puts the combo-attack and idle clips on the base layer.
            m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)AnimationID.COMBO_ATTAK2]].layer = 0;                    //연격 공격
            m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)AnimationID.IDLE]].layer = 0;
        }

        // Requests the starting state again, so on first activation it is requested twice.
        OnEnable();

        m_bRunWorking = false;

        m_bIdleWorking = false;
        m_bSkillWhirlwind = false;

        // Must be set before any routine that reaches PVPPlayerManager; it uses this component's
        // own parent, whichever object m_objAnimatonClip is.
        m_rootTran = this.transform.parent;
    }

    void OnEnable()
    {
        if (m_objAnimatonClip == null)
            m_objAnimatonClip = this.gameObject;

        OnIPlayerSetting();
    
        if (m_bClone)
        {
            this.SetNextState(StateAnim.ATTACK_RND, AnimationID.ATK01);
        }
        else
        {
            this.SetNextState(StateAnim.APPEAR, AnimationID.APPEAR);
        }

        this.NextState(33);
    }


    public void SetGameOver(bool InPlayerDIe) { m_bAnimGameOver = InPlayerDIe; }

    /// <summary>
    /// Plays the death clip and ends after half a second without queuing or entering another state.
    /// </summary>
    IEnumerator DIE_STATE()
    {
        PlayAnimation(m_AnimationCurrent);

        
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Runs only while the state is IDLE, replaying the clip and re-queuing APPEAR every frame; it
    /// hands over once the state changes.
    /// </summary>
    IEnumerator APPEAR_AIR_STATE()
    {
        while (m_eState == StateAnim.IDLE)
        {
            PlayAnimation(m_AnimationCurrent);
            SetNextState(StateAnim.APPEAR, AnimationID.APPEAR);
            yield return new WaitForEndOfFrame();
        }
        NextState(44);
    }
    
    /// <summary>
    /// Replays the hit clip every 0.25 s with IDLE queued, and hands over once the state leaves
    /// HITED.
    /// </summary>
    IEnumerator HITED_STATE()
    {
        while (m_eState == StateAnim.HITED)
        {
            PlayAnimation(m_AnimationCurrent);
            SetNextState(StateAnim.IDLE, AnimationID.IDLE);
            yield return new WaitForSeconds(0.25f);
        }
        NextState(55);
    }

    IEnumerator JUMP_ATTACK_STATE()
    {
        m_bSkillsWorking = true;
        m_bAnimationing = true;
        PlayAnimation(m_AnimationCurrent);
        SetNextState(StateAnim.IDLE, AnimationID.IDLE);

        float ffTime = Time.time;
        float fRotateTime = ffTime + 0.5f;
        while (fRotateTime - Time.time > 0)
        {
            // Lerp clamps t to 0 to 1, and fRotateTime * 4.5 is at least 2.25 because fRotateTime
            // is Time.time + 0.5, so frotate is always -360; the spin runs at -360 degrees per
            // second, about half a turn over the 0.5 s loop.
            float frotate = Mathf.Lerp(0, -360, fRotateTime * 4.5f);

            m_objAnimatonClip.transform.Rotate(new Vector3(0, frotate, 0) * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }

        // Undoes the spin so later clips start facing forward.
        m_objAnimatonClip.transform.localRotation = Quaternion.identity;

        yield return new WaitForSeconds(m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].length * 0.25f);

        // The busy flags are cleared only after the hand-over, so SetDirectState keeps refusing
        // interruptions until then.
        NextState(18);

        m_bSkillsWorking = false;
        m_bAnimationing = false;
    
    }

    IEnumerator HIT_DOWN_STATE()
    {
        m_bSkillsWorking = true;
        m_bAnimationing = true;
        PlayAnimation(m_AnimationCurrent);

        yield return new WaitForSeconds(m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].length * 0.8f);

        
        SetNextState(StateAnim.IDLE, AnimationID.IDLE);
        NextState(18);

        m_bSkillsWorking = false;
        m_bAnimationing = false;

        // Ends any whirlwind by clearing the global flag and m_bSkillWhirlwind, the guard
        // ATTACK_SPSKILL_STATE checks before starting.
        DHGlobal.Instance.m_bWhileWind = false;
        m_bSkillWhirlwind = false;
    }

    IEnumerator APPEAR_STATE()
    {
        if (m_objAnimatonClip == null) yield return null;

        // Without a name table the routine ends without a transition.
        if (m_strArrayAnimName != null)
        {
            m_bAnimationing = true;
            while (m_eState == StateAnim.APPEAR)
            {
                m_AnimationCurrent = AnimationID.IDLE;
                PlayAnimation(m_AnimationCurrent);

                SetNextState(StateAnim.IDLE, AnimationID.IDLE);

                // Replays IDLE every 40% of the idle clip's length for as long as the state is
                // still APPEAR.
                yield return new WaitForSeconds(m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].length * 0.4f);
            }

            m_bAnimationing = false;

            NextState(11);
        }

        yield return new WaitForEndOfFrame();
    }
    
    /// <summary>
    /// Also reached through OnRevival; plays the clip, waits 80% of its length and returns to IDLE.
    /// </summary>
    IEnumerator SHOUT_STATE()
    {
        if (m_objAnimatonClip == null) yield return null;

        m_bAnimationing = true;

        PlayAnimation(m_AnimationCurrent);

        
        yield return new WaitForSeconds(m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].length * 0.8f);

        

        m_bAnimationing = false;

        SetNextState(StateAnim.IDLE, AnimationID.IDLE);
        NextState(12);
    }

    IEnumerator IDLE_STATE()
    {
        m_objAnimatonClip.transform.localRotation = Quaternion.identity;
        
        // The guard keeps a second IDLE_STATE from looping alongside the first; a later copy just
        // waits a frame and ends.
        if (!m_bIdleWorking)
        {
            m_bIdleWorking = true;
            while (m_eState == StateAnim.IDLE)
            {
                PlayAnimation(m_AnimationCurrent);
                yield return new WaitForEndOfFrame();
            }

            NextState(13);
            m_bIdleWorking = false;
        }

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Goes through SetDirectState, so it does nothing during game over, while a roll or shout clip
    /// plays, or while a skill routine runs.
    /// </summary>
    public void OnRevival()
    {
        SetDirectState(StateAnim.SHOUT, AnimationID.SHOUT);
        NextState(14);
    }

    IEnumerator RUN_STATE()
    {
        // Same single-copy guard as IDLE_STATE. On leaving, it clears m_bAnimationing, which lets
        // ATTACK_RND_STATE start again.
        if (!m_bRunWorking)
        {
            m_bRunWorking = true;

            float ftime = Time.time + 0.65f;

            while (m_eState == StateAnim.RUN)
            {
                PlayAnimation(m_AnimationCurrent);

                if (ftime - Time.time < 0)
                {
                    ftime = Time.time + 0.5f;
                }

                yield return new WaitForEndOfFrame();
            }

            m_bAnimationing = false;

            NextState(15);
            m_bRunWorking = false;
        }

        yield return new WaitForEndOfFrame();
    }

    public void AnimationStop()
    {
        m_objAnimatonClip.GetComponent<Animation>().Stop();
    }

    /// <summary>
    /// Unlike SetDirectState, this applies no guards and calls NextState whatever the target is.
    /// </summary>
    public void SetAllDirectState(StateAnim InNext, AnimationID InNextAnimation)
    {
        if (m_objAnimatonClip != null)
        {
            StopAnimation();
            SetNextState(InNext, InNextAnimation);

            NextState(16);
        }
        else
        {
            Debug.LogError("erro InNextAnimation:" + InNextAnimation);
        }
    }

    /// <summary>
    /// Ignored once game over is set. Unless InPlayerDie is true, it also refuses while a roll or
    /// shout clip plays or a skill routine runs. Only DIE, RUN and SHOUT call NextState here; other
    /// targets are only queued with SetNextState.
    /// </summary>
    public void SetDirectState(StateAnim InNext = StateAnim.APPEAR, AnimationID InNextAnimation = AnimationID.APPEAR, bool InPlayerDie = false)
    {
        if (m_bAnimGameOver) return;

        if (!InPlayerDie)
        {
            if (
                IsPlayAnimation(AnimationID.ROLL) ||
                IsPlayAnimation(AnimationID.SHOUT))
            {
                return;
            }

            if (m_bSkillsWorking)
                return;
        }
        
        if (m_objAnimatonClip != null)
        {
            StopAnimation();
            SetNextState(InNext, InNextAnimation);

            if (InNextAnimation == AnimationID.DIE ||
                InNextAnimation == AnimationID.RUN ||
                InNextAnimation == AnimationID.SHOUT)
            {
                NextState(16);
            }
        }
        else
        {
            Debug.LogError("erro InNextAnimation:" + InNextAnimation);
        }
    }

    public void SetNextStateAnimation(StateAnim InNext, AnimationID InNextAnimation)
    {
        SetNextState(InNext, InNextAnimation);
    }

    /// <summary>
    /// Returns 0 with a warning when there is no clip object.
    /// </summary>
    public float GetAnimPlayTime(AnimationID InAnimationID)
    {
        if (m_objAnimatonClip == null)
        {
            Debug.LogWarning("getanimplay null");
            return 0;
        }

        return m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)InAnimationID]].length;
    }

       
    IEnumerator DEFENCE_STATE()
    {
        m_bAnimationing = true;
        PlayAnimation(m_AnimationCurrent);

        // The flag is set during the first 45% of the defend clip and cleared once the hold loop
        // starts or the state ends.
        DHGlobal.g_bSD_PVP_ATTACK_WORKDING = true;

        yield return new WaitForSeconds(m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].length * 0.45f);

        while (m_eState == StateAnim.DEFENCE)
        {
            DHGlobal.g_bSD_PVP_ATTACK_WORKDING = false;

            // Forces the held defend clip even if another value was queued meanwhile.
            m_AnimationCurrent = AnimationID.DEFENCE;

            PlayAnimation(m_AnimationCurrent);

            yield return new WaitForEndOfFrame();
        }

        DHGlobal.g_bSD_PVP_ATTACK_WORKDING = false;

        NextState(17);

        m_bAnimationing = false;
    }

    public void SetAnimSpeed(float fspd, AnimationID InAnimationID)
    {
        m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)InAnimationID]].speed = fspd;
    }

    void SetAnimTime(AnimationID InAnimationID)
    {
        // Moves the clip's time to its length, that is, to its last frame.
        m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)InAnimationID]].time = m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)InAnimationID]].length;
    }
       
    /// <summary>
    /// Plays the roll clip for a fixed 0.5 s whatever its length, then returns to IDLE; while
    /// "roll" plays, PlayAnimation refuses every clip but DIE.
    /// </summary>
    IEnumerator ATTACK_ROLL_STATE()
    {
        m_bSkillsWorking = true;
        m_bAnimationing = true;

        float ftime = Time.time + 0.25f;

        ftime = Time.time + 0.5f;

        while (ftime - Time.time > 0)
        {
            PlayAnimation(m_AnimationCurrent);
            yield return new WaitForEndOfFrame();
        }

        SetNextState(StateAnim.IDLE, AnimationID.IDLE);
        NextState(18);

        m_bSkillsWorking = false;
        m_bAnimationing = false;
    }

    /// <summary>
    /// Replays the skill clip every 80% of its length for as long as the state stays ATTACK_SKILL.
    /// </summary>
    IEnumerator ATTACK_SKILL_STATE()
    {
        m_bSkillsWorking = true;
        m_bAnimationing = true;

        while (m_eState == StateAnim.ATTACK_SKILL)
        {
            PlayAnimation(m_AnimationCurrent);

            SetNextState(StateAnim.IDLE, AnimationID.IDLE);

            yield return new WaitForSeconds(m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].length * 0.8f);
        }

        NextState(18);

        m_bSkillsWorking = false;
        m_bAnimationing = false;
    }

    /// <summary>
    /// Posts the zoom notification, plays the counter clip for 80% of its length, then returns to
    /// IDLE.
    /// </summary>
    IEnumerator COUNT_ATTACK_STATE()
    {
        m_bSkillsWorking = true;
        m_bAnimationing = true;

        DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);

        PlayAnimation(m_AnimationCurrent);

        yield return new WaitForSeconds(m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].length * 0.8f);

        SetNextState(StateAnim.IDLE, AnimationID.IDLE);
        NextState(18);

        m_bSkillsWorking = false;
        m_bAnimationing = false;
    }
    
    IEnumerator ATTACK_SPSKILL_STATE()
    {
        // A copy started while one whirlwind is running skips the whole body and ends after one
        // frame.
        if (!m_bSkillWhirlwind)
        {
            m_bSkillWhirlwind = true;

            m_bAnimationing = true;
            m_bSkillsWorking = true;

            DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_BATTLE_START);

            PlayAnimation(m_AnimationCurrent);

            yield return new WaitForSeconds(m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].clip.length * 0.40f);

            // The two 40% waits add up to 80% of the wind-up clip before the spin starts;
            // m_bWhirlWindCancel is checked only after both.
            yield return new WaitForSeconds(m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].clip.length * 0.4f);

            if (!m_bWhirlWindCancel)
            {
                SingltonBase<DHGlobal>.Instance.m_bPVPWhileWind = true;
                m_AnimationCurrent = AnimationID.SKILL03;

                PlayAnimation(m_AnimationCurrent);

                m_rootTran.GetComponent<PVPPlayerManager>().OnEventSound(this.gameObject, eID.ATTACK_WHIRL_WIND);
                DHNotificationCenter.instance.PostNotification("OnPVPSKillWorking", eID.ATTACK_WHIRL_WIND);
                DHNotificationCenter.instance.PostNotification("OnPvpSequencFX", eID.ATTACK_WHIRL_WIND);

                float ftime = Time.time + 1.0f;
                // Spin time by PVPSkill2Lv: levels 1 and 2 give 1 s, 3 gives 1.5 s, 4 gives 2 s, 5
                // gives 3 s, and any other value 1.5 s.
                switch ((int)m_rootTran.GetComponent<PVPPlayerManager>().PVPSkill2Lv)
                {
                    case 1:
                        ftime = Time.time + 1.0f;
                        break;
                    case 2:
                        ftime = Time.time + 1.0f;
                        break;
                    case 3:
                        ftime = Time.time + 1.5f;
                        break;
                    case 4:
                        ftime = Time.time + 2.0f;
                        break;
                    case 5:
                        ftime = Time.time + 3.0f;
                        break;
                    default:
                        ftime = Time.time + 1.5f;
                        break;
                }

                while (ftime - Time.time > 0)
                {
                    // -3 * 360 = -1080 degrees per second, so a 1 s spin makes three full turns
                    // and a 3 s spin nine.
                    m_objAnimatonClip.transform.Rotate(new Vector3(0, -3, 0) * Time.deltaTime * 360.0f);

                    yield return new WaitForEndOfFrame();
                }
            }

            // Runs whether or not the spin happened, so the end sound and notifications are sent
            // even after a cancel.
            m_objAnimatonClip.transform.localRotation = Quaternion.identity;
            
            SingltonBase<DHGlobal>.Instance.m_bPVPWhileWind = false;

            m_rootTran.GetComponent<PVPPlayerManager>().OnEventSound(this.gameObject, eID.ATTACK_WHIRL_WIND_END);
            DHNotificationCenter.instance.PostNotification("OnPVPSKillWorking", eID.ATTACK_WHIRL_WIND_END);
            DHNotificationCenter.instance.PostNotification("OnPvpSequencFX", eID.ATTACK_WHIRL_WIND_END);

            m_bSkillsWorking = false;
            m_bAnimationing = false;

            SetNextState(StateAnim.IDLE, AnimationID.IDLE);
            NextState(19);

            // Cleared last, after NextState.
            m_bSkillWhirlwind = false;
        }

        yield return new WaitForEndOfFrame();

    }

    /// <summary>
    /// Returns the length of the clip for m_AnimationCurrent.
    /// </summary>
    public float GetAnimTime(AnimationID InAnimationCurrent)
    {
        return m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].length;
    }
   
    IEnumerator ARTTACK_SWORD_BASE_STATE()
    {
        // Single-copy guard; a copy started while one runs ends without doing anything.
        if (!m_bAnimSword)
        {
    
            m_bAnimSword = true;

            m_rootTran.GetComponent<PVPPlayerManager>().OnEventSound(this.gameObject, eID.PLAYER_WALK_STOP);

            DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);

            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
            {
                // Integer Random.Range excludes its maximum, so the seed is 0 to 99;
                // ATTACK_RND_STATE then alternates on its parity.
                nCountAnimation = UnityEngine.Random.Range(0, 100);
            }

            while (m_eState == StateAnim.ARTTACK_SWORD_BASE)
            {
                if (m_bAnimPressButton || m_bDoubleTap)
                {
                    // Waits until neither the extra attack nor ATK01 is playing before starting
                    // the next swing.
                    if (!IsPlayAnimation(AnimationID.EXTRA_ATTACK_BASE) &&
                        !IsPlayAnimation(AnimationID.ATK01)
                        )
                    {
                        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
                        {
                            m_AnimationCurrent = AnimationID.PHYSIC_ATTACK4;
                            PlayAnimation(m_AnimationCurrent);
                        }
                        else
                        {
                            m_AnimationCurrent = AnimationID.PHYSIC_ATTACK4;
                            PlayAnimation(m_AnimationCurrent);
                        }

                        // The next swing may start after 65% of the clip.
                        float fspdTime = m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].clip.length * 0.65f;

                        yield return new WaitForSeconds(fspdTime);
                    }

                    yield return new WaitForEndOfFrame();
                }
                else
                {
                    // With no held button or double tap, IDLE is queued; the loop keeps running
                    // until the state changes.
                    SetNextState(StateAnim.IDLE, AnimationID.IDLE);

                    yield return new WaitForEndOfFrame();
                }
            }

            m_bAnimSword = false;

            NextState(20);
        }
    }

    IEnumerator ATTACK_RND_STATE()
    {
        // Guarded by the shared m_bAnimationing flag, so this does not start while another routine
        // that sets the flag has not yet cleared it.
        if (!m_bAnimationing)
        {
            m_bAnimationing = true;

            m_rootTran.GetComponent<PVPPlayerManager>().OnEventSound(this.gameObject, eID.PLAYER_WALK_STOP);

            // Combo stage: 0 opens with a swing and waits 85% of it, 1 starts ATK01 without
            // waiting, and 2 plays EXTRA_ATTACK_BASE for its full length and goes back to 0.
            int nProcessAnimation = 0;

            while (m_eState == StateAnim.ATTACK_RND)
            {
                if(nProcessAnimation == 0)
                {
                    if (m_bAnimPressButton || m_bDoubleTap)
                    {
                        // Every stage waits until none of ATK01, ATK02 or COMBO_ATTAK2 is playing.
                        if (!IsPlayAnimation(AnimationID.ATK01) &&
                            !IsPlayAnimation(AnimationID.ATK02) &&
                            !IsPlayAnimation(AnimationID.COMBO_ATTAK2)
                            )
                        {
                            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
                            {
                                // Under auto-attack, even counts play ATK02 and odd counts ATK01;
                                // from a seed of 57 the sequence is ATK01, then ATK02 at 58.
                                if (nCountAnimation % 2 == 0)
                                {
                                    m_AnimationCurrent = AnimationID.ATK02;
                                    PlayAnimation(m_AnimationCurrent);
                                }
                                else
                                {
                                    m_AnimationCurrent = AnimationID.ATK01;
                                    PlayAnimation(m_AnimationCurrent);
                                }
                                nCountAnimation++;
                                // At 100, ATK02 plays, the counter becomes 101 and resets to 0, so
                                // ATK02 plays twice in a row.
                                if (nCountAnimation > 100)
                                {
                                    nCountAnimation = 0;
                                }
                            }
                            else
                            {
                                m_AnimationCurrent = AnimationID.ATK02;
                                PlayAnimation(m_AnimationCurrent);
                            }

                            float fspdTime = m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].clip.length * 0.85f;

                            yield return new WaitForSeconds(fspdTime);

                            nProcessAnimation = 1;
                        }

                        yield return new WaitForEndOfFrame();
                    }
                    else
                    {
                        SetNextState(StateAnim.IDLE, AnimationID.IDLE);

                        yield return new WaitForEndOfFrame();
                    }
                }
                else if (nProcessAnimation == 1)
                {
                    if (m_bAnimPressButton || m_bDoubleTap)
                    {
                        if (!IsPlayAnimation(AnimationID.ATK01) &&
                            !IsPlayAnimation(AnimationID.ATK02) &&
                            !IsPlayAnimation(AnimationID.COMBO_ATTAK2)
                            )
                        {
                            m_AnimationCurrent = AnimationID.ATK01;
                            PlayAnimation(m_AnimationCurrent);

                            nProcessAnimation = 2;
                        }
                    }
                    else
                    {
                        // Letting go queues IDLE but keeps the stage, so a new press before the
                        // state changes resumes the combo where it stopped.
                        SetNextState(StateAnim.IDLE, AnimationID.IDLE);
                    }
                }else if (nProcessAnimation == 2)
                {
                    if (m_bAnimPressButton || m_bDoubleTap)
                    {
                        if (!IsPlayAnimation(AnimationID.ATK01) &&
                            !IsPlayAnimation(AnimationID.ATK02) &&
                            !IsPlayAnimation(AnimationID.COMBO_ATTAK2)
                            )
                        {
                            m_AnimationCurrent = AnimationID.EXTRA_ATTACK_BASE;
                            PlayAnimation(m_AnimationCurrent);
                            yield return new WaitForSeconds(m_objAnimatonClip.GetComponent<Animation>()[m_strArrayAnimName[(int)m_AnimationCurrent]].clip.length);
                            nProcessAnimation = 0;

                        }
                    }
                    else
                    {
                        SetNextState(StateAnim.IDLE, AnimationID.IDLE);
                    }    
                }


                yield return new WaitForEndOfFrame();
               
            }

            m_bAnimationing = false;

            NextState(20);

        }

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Cross-fades over 0.2 s, never restarts a clip that is already playing, and leaves
    /// m_AnimCurrentID unchanged.
    /// </summary>
    public void PlayAnimation(string InAnimName)
    {
        if (!m_objAnimatonClip.GetComponent<Animation>().IsPlaying(InAnimName))
        {
            m_objAnimatonClip.GetComponent<Animation>().CrossFade(InAnimName, 0.2f);
        }
    }

    /// <summary>
    /// Stops only the clip recorded by the last PlayAnimation(AnimationID) call.
    /// </summary>
    public void StopAnimation(AnimationID InAnimID = AnimationID.IDLE)
    {
        string strName = m_strArrayAnimName[(int)m_AnimCurrentID];
        m_objAnimatonClip.GetComponent<Animation>().Stop(strName);
    }

    public void StopAllAnim()
    {
        m_objAnimatonClip.GetComponent<Animation>().Stop();
    }

    public bool IsPlayAnimation(AnimationID InId)
    {
        string strName = null;

        // Returns false while no name table exists.
        if (m_strArrayAnimName == null)
            return false;

        strName = m_strArrayAnimName[((int)InId)];

        if (m_objAnimatonClip == null)
            m_objAnimatonClip = this.gameObject;


        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strName))
            return true;

        return false;
    }

    public void PlayAnimation(AnimationID InAnimID = AnimationID.IDLE)
    {
        // Recorded first, so GetCurrentAnim and StopAnimation reflect this ID even when nothing
        // plays.
        m_AnimCurrentID = InAnimID;

        string strName = null;

        if (m_strArrayAnimName == null || m_strArrayAnimName.Length <= 0)
        {
            // Without a name table it tries to build one and plays nothing on this call.
            OnIPlayerSetting();
            return;
        }

        strName = m_strArrayAnimName[((int)m_AnimCurrentID)];


        // While any of these named clips plays, every request except DIE is dropped.
        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("skill01") && InAnimID != AnimationID.DIE)
            return;

        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("atk_shield") && InAnimID != AnimationID.DIE)
            return;

        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("atk_wheelwind01") && InAnimID != AnimationID.DIE)
            return;

        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("atk_wheelwind02") && InAnimID != AnimationID.DIE)
            return;

        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("roll") && InAnimID != AnimationID.DIE)
            return;

        if (m_objAnimatonClip != null)
        {
            if (!m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strName))
            {
                // Game over blocks every new clip here, DIE included.
                if (m_bAnimGameOver) return;

                // IDLE blends in with CrossFade; every other clip starts at once with Play.
                if (InAnimID == AnimationID.IDLE)
                {
                    m_objAnimatonClip.GetComponent<Animation>().CrossFade(strName);
                }
                else
                {
                    m_objAnimatonClip.GetComponent<Animation>().Play(strName);
                }
            }
        }
        else
        {
            Debug.LogError("m_objAnimatonClip:" + m_objAnimatonClip);
        }
    }

    public bool Exist(string InName)
    {
        // True when the Animation component holds a clip with this name.
        if (m_objAnimatonClip.GetComponent<Animation>().GetClip(InName) != null)
            return true;

        return false;
    }

    public AnimationID GetCurrentAnim() { return m_AnimCurrentID; }

    void LateUpdate()
    {
    }

    public delegate void eIDDelegate(GameObject go, eID IneID);
}
