/*
 * Drives the player character's legacy Animation component through a set of coroutine states. Clip
 * names are resolved from AnimationID values through m_strArrayAnimName, which is filled from the
 * CSV animation table using the column for the current player class. Each *_STATE coroutine plays
 * its clip while m_eState still holds that state, waiting either for a fraction of the clip's
 * length or for the end of each frame. It then calls SetNextState and NextState to choose what
 * follows. External callers change states through SetDirectState, SetAllDirectState and the
 * SetNext* wrappers, and skill, idle and run coroutines set flags that keep a second copy of the
 * same coroutine from doing its work.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Clip lookups everywhere index m_strArrayAnimName with (int)AnimationID, so each AnimationID
/// value must have a matching slot in the array built by OnIPlayerSetting.
/// </summary>
public class DHPlayerAnimation : DHState, IPlayer
{

    /// <summary>
    /// True while a skill coroutine (roll, skill, counter, jump, hit-down, whirlwind) runs. While
    /// it is set, SetDirectState ignores every request except one made with InPlayerDie set.
    /// </summary>
    public bool m_bSkillsWorking;

    /// <summary>
    /// Holds the last id passed to PlayAnimation(AnimationID), even when that call returns early
    /// without playing anything. GetCurrentAnim and stopAnimation read it.
    /// </summary>
    private AnimationID m_AnimCurrentID;

    /// <summary>
    /// GameObject that carries the Animation component. When it is left unassigned, Start, OnEnable
    /// and IsPlayAnimation fall back to this component's own gameObject.
    /// </summary>
    public GameObject m_objAnimatonClip;

    /// <summary>
    /// Clip names indexed by (int)AnimationID. OnIPlayerSetting builds the array only while it is
    /// null, so an array assigned in the inspector is kept as it is.
    /// </summary>
    public string[] m_strArrayAnimName;

    /// <summary>
    /// When set, OnEnable begins in ATTACK_RND with ATK01 instead of the APPEAR state.
    /// </summary>
    public bool m_bClone;

    public eIDDelegate onEventAnim;

    /// <summary>
    /// Receives sound events such as PLAYER_WALK, PLAYER_WALK_STOP and the whirlwind start and end.
    /// Some states check it for null before invoking it and others invoke it directly.
    /// </summary>
    public eIDDelegate OnEventPlayerAnimSound;

    /// <summary>
    /// Drives the auto-attack pattern in ATTACK_RND. It is seeded with a random value from 0 to 99,
    /// its parity picks the opening attack, and it wraps back to 0 once it passes 100.
    /// </summary>
    private int nCountAnimation;

    public delegate void eIDDelegate(GameObject go, eID IneID);

    /// <summary>
    /// Loads the CSV data, then builds the name table once. CSV row j fills slot j-1 for j from 1
    /// to Info_Row-1, so AnimationID k reads row k+1. The array is sized to the CSV row count.
    /// </summary>
    public void OnIPlayerSetting()
    {

        SingltonBase<DHGlobal>.Instance.LoadCSVData();
        if (m_strArrayAnimName == null)
        {
            m_strArrayAnimName = new string[DHGlobal.s_ScriptCSVPool.PlayerAnimInfo.Info_Row];
            for (int i = m_strArrayAnimName.Length, j = 1; j < i; j++)
            {

                // FEMALE_ARCHER reads the Anim_Archer column. WARRIOR and every other player index
                // read Anim_Warrior.
                switch (DHGlobal.g_CurrentPlayerIndex)
                {
                    case PLAYER.WARRIOR:
                        m_strArrayAnimName[j - 1] = DHGlobal.s_ScriptCSVPool.PlayerAnimInfo[j].Anim_Warrior;
                        break;
                    case PLAYER.FEMALE_ARCHER:
                        m_strArrayAnimName[j - 1] = DHGlobal.s_ScriptCSVPool.PlayerAnimInfo[j].Anim_Archer;
                        break;
                    default:
                        m_strArrayAnimName[j - 1] = DHGlobal.s_ScriptCSVPool.PlayerAnimInfo[j].Anim_Warrior;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Builds the name table, resets the working flags and gives seven attack and skill clips the
    /// base attack speed.
    /// </summary>
    private void Start()
    {

        OnIPlayerSetting();
        this.m_bAnimGameOver = false;
        if (this.m_objAnimatonClip == null)
        {
            this.m_objAnimatonClip = base.gameObject;
        }
        // Slots 1 and 0 are indexed directly here, so the name table must hold at least two
        // entries that name clips in the Animation component, otherwise this lookup fails.
        this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[1]].layer = 0;
        this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[0]].layer = 0;
        // Unity already invokes OnEnable before Start, so on the first activation the entry state
        // is chosen and NextState is called a second time here.
        this.OnEnable();
        this.m_bRunWorking = false;
        this.m_bIdleWorking = false;
        this.m_bSkillWhirlwind = false;
        // Each call writes AnimationState.speed for one clip. It needs m_objAnimatonClip and the
        // name table to be ready, which the lines above ensure.
        this.SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.ATK01);
        this.SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.ATK02);
        this.SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.COMBO_ATTAK1);
        this.SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.COMBO_ATTAK2);
        this.SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.ATTACK_SD_DASH);
        this.SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.ATTACK_LAND_TREMOR_SKILL);
        this.SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.ATTACK_WHIRLWINDING);
    }

    /// <summary>
    /// Picks the entry state each time the component is enabled: ATTACK_RND for clones, APPEAR
    /// otherwise. It then calls NextState(33).
    /// </summary>
    private void OnEnable()
    {

        if (this.m_objAnimatonClip == null)
        {
            this.m_objAnimatonClip = base.gameObject;
        }
        this.OnIPlayerSetting();
        if (this.m_bClone)
        {
            this.SetNextState(StateAnim.ATTACK_RND, AnimationID.ATK01);
        }
        else
        {
            this.SetNextState(StateAnim.APPEAR, AnimationID.APPEAR);
        }
        this.NextState(33);
    }

    /// <summary>
    /// While the flag is true, SetDirectState ignores all requests and PlayAnimation(AnimationID)
    /// starts no new clip.
    /// </summary>
    public void SetGameOver(bool InPlayerDIe)
    {

        m_bAnimGameOver = InPlayerDIe;
    }

    private IEnumerator DIE_STATE()
    {

        // Other clips are stopped only when DIE is not already playing, so a death clip already in
        // progress is not cut off and restarted.
        if (!this.IsPlayAnimation(AnimationID.DIE))
        {
            this.AnimationStop();
        }
        this.OnEventPlayerAnimSound(base.gameObject, eID.PLAYER_WALK_STOP);
        this.PlayAnimation(this.m_AnimationCurrent);
        yield return new WaitForSeconds(0.5f);
        yield break;
    }

    /// <summary>
    /// Loops only while m_eState is IDLE. On each frame it replays the current clip and sets APPEAR
    /// as the next state, then it calls NextState(44) once m_eState has changed.
    /// </summary>
    private IEnumerator APPEAR_AIR_STATE()
    {
        while (this.m_eState == StateAnim.IDLE)
        {
            this.PlayAnimation(this.m_AnimationCurrent);
            this.SetNextState(StateAnim.APPEAR, AnimationID.APPEAR);
            yield return new WaitForEndOfFrame();
        }
        this.NextState(44);
        yield break;
    }

    /// <summary>
    /// Replays the current clip every 0.25 s and sets IDLE as the next state for as long as
    /// m_eState stays HITED.
    /// </summary>
    private IEnumerator HITED_STATE()
    {
        while (this.m_eState == StateAnim.HITED)
        {
            this.PlayAnimation(this.m_AnimationCurrent);
            this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
            yield return new WaitForSeconds(0.25f);
        }
        this.NextState(55);
        yield break;
    }

    /// <summary>
    /// Plays IDLE rather than an appear clip, and waits 40% of the IDLE clip's length per pass.
    /// m_bAnimationing stays true for that time.
    /// </summary>
    private IEnumerator APPEAR_STATE()
    {
        if (this.m_objAnimatonClip == null)
        {
            yield return null;
        }
        this.m_bAnimationing = true;
        while (this.m_eState == StateAnim.APPEAR)
        {
            this.PlayAnimation(this.m_AnimationCurrent = AnimationID.IDLE);
            this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
            // m_AnimationCurrent was set to IDLE on the line above, so this wait uses the IDLE
            // clip's length.
            yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].length * 0.4f);
        }
        this.m_bAnimationing = false;
        this.NextState(11);
        yield break;
    }

    /// <summary>
    /// Plays the shout clip once, holds for 80% of its length, then returns to the mounted or
    /// unmounted idle state.
    /// </summary>
    private IEnumerator SHOUT_STATE()
    {

        if (this.m_objAnimatonClip == null)
        {
            yield return null;
        }
        this.m_bAnimationing = true;
        this.PlayAnimation(this.m_AnimationCurrent);
        yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].length * 0.8f);
        this.m_bAnimationing = false;
        // g_bRiderOn picks between the mounted and unmounted idle. DEFENCE_STATE makes the same
        // choice.
        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn)
        {
            this.SetNextState(StateAnim.RIDER_IDLE, AnimationID.RIDER_IDLE);
        }
        else
        {
            this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
        }
        this.NextState(12);
        yield break;
    }

    /// <summary>
    /// Loops the idle clip every frame for as long as m_eState is IDLE.
    /// </summary>
    private IEnumerator IDLE_STATE()
    {
        // Resets the model's local rotation, which the jump-attack and whirlwind spins change.
        m_objAnimatonClip.transform.localRotation = Quaternion.identity;
        // m_bIdleWorking keeps a second IDLE_STATE started while the first one is still looping
        // from posting the notifications again or looping twice. That second copy just waits one
        // frame and ends.
        if (!this.m_bIdleWorking)
        {
            this.m_bIdleWorking = true;
            // The enemy hit-count reset is posted in every game mode except TOWN.
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.TOWN)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.RESET_ENEMY_HIT_COUNT);
            }
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);
            if (this.OnEventPlayerAnimSound != null)
            {
                this.OnEventPlayerAnimSound(base.gameObject, eID.PLAYER_WALK_STOP);
            }
            while (this.m_eState == StateAnim.IDLE)
            {
                this.PlayAnimation(this.m_AnimationCurrent);

                
                yield return new WaitForEndOfFrame();

            }
            this.NextState(13);
            this.m_bIdleWorking = false;
        }
        // Runs on both paths, so even a copy that skipped the body yields once before it ends.
        yield return new WaitForEndOfFrame();
        yield break;
    }

    /// <summary>
    /// Replays the current clip, waits 95% of its length, then sets RIDER_IDLE as the next state.
    /// The loop ends once m_eState is no longer RIDER_ATTACK.
    /// </summary>
    private IEnumerator RIDER_ATTACK_STATE()
    {
        this.m_bAnimationing = true;
        while (this.m_eState == StateAnim.RIDER_ATTACK)
        {
            this.PlayAnimation(this.m_AnimationCurrent);
            yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].length * 0.95f);
            this.SetNextState(StateAnim.RIDER_IDLE, AnimationID.RIDER_IDLE);
        }
        // Clears the global flag that DEFENCE_STATE sets, after the rider attack ends.
        DHGlobal.g_bSD_ATTACK_WORKDING = false;
        this.NextState(17);
        this.m_bAnimationing = false;
        yield break;
    }

    /// <summary>
    /// Mounted counterpart of IDLE_STATE. m_bRider_IdleWorking keeps a second copy from looping at
    /// the same time.
    /// </summary>
    private IEnumerator RIDER_IDLE_STATE()
    {
        m_objAnimatonClip.transform.localRotation = Quaternion.identity;
        if (!this.m_bRider_IdleWorking)
        {
            this.m_bRider_IdleWorking = true;
            if (this.OnEventPlayerAnimSound != null)
            {
                this.OnEventPlayerAnimSound(base.gameObject, eID.PLAYER_WALK_STOP);
            }
            while (this.m_eState == StateAnim.RIDER_IDLE)
            {
                this.PlayAnimation(this.m_AnimationCurrent);
                yield return new WaitForEndOfFrame();
            }
            this.m_bRider_IdleWorking = false;
            this.NextState(13);
        }
        yield return new WaitForEndOfFrame();
        yield break;
    }

    /// <summary>
    /// Loops the mounted run clip every frame. m_bRider_RunWorking keeps a second copy from looping
    /// at the same time.
    /// </summary>
    private IEnumerator RIDER_RUN_STATE()
    {
        m_objAnimatonClip.transform.localRotation = Quaternion.identity;
        if (!this.m_bRider_RunWorking)
        {
            this.m_bRider_RunWorking = true;
            if (this.OnEventPlayerAnimSound != null)
            {
                this.OnEventPlayerAnimSound(base.gameObject, eID.PLAYER_WALK_STOP);
            }
            while (this.m_eState == StateAnim.RIDER_RUN)
            {
                this.PlayAnimation(this.m_AnimationCurrent);
                yield return new WaitForEndOfFrame();
            }
            this.NextState(13);
            this.m_bRider_RunWorking = false;
        }
        yield return new WaitForEndOfFrame();
        yield break;
    }

    /// <summary>
    /// SHOUT is one of the ids for which SetDirectState calls NextState(16) itself, so a successful
    /// request calls NextState twice. If SetDirectState ignores the request (game over, a ROLL or
    /// SHOUT already playing, or a skill running), only NextState(14) runs.
    /// </summary>
    public void OnRevival()
    {

        this.SetDirectState(StateAnim.SHOUT, AnimationID.SHOUT, false);
        this.NextState(14);
    }

    /// <summary>
    /// Loops the run clip and sends PLAYER_WALK as a footstep sound. The first one is sent on
    /// entry, the next after 0.65 s, then one every 0.5 s while running.
    /// </summary>
    private IEnumerator RUN_STATE()
    {
        if (!this.m_bRunWorking)
        {
            this.m_bRunWorking = true;
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.RESET_ENEMY_HIT_COUNT);
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.RESET_SWORD_COLLIDER);
            this.OnEventPlayerAnimSound(base.gameObject, eID.PLAYER_WALK);
            // The first repeat is spaced 0.65 s from the entry sound. Later repeats use the 0.5 s
            // spacing set inside the loop.
            float fTime = Time.time + 0.65f;
            while (this.m_eState == StateAnim.RUN)
            {
                this.PlayAnimation(this.m_AnimationCurrent);

                // Once Time.time passes fTime the sound is sent and fTime moves 0.5 s ahead. With
                // frames every 0.016 s this fires about every 31 frames.
                if (fTime - Time.time < 0.0f)
                {
                    this.OnEventPlayerAnimSound(base.gameObject, eID.PLAYER_WALK);
                    fTime = Time.time + 0.5f;
                }

                yield return new WaitForEndOfFrame();
            }
            this.m_bAnimationing = false;
            this.NextState(15);
            this.m_bRunWorking = false;
        }
        yield return new WaitForEndOfFrame();
        yield break;
    }

    /// <summary>
    /// Animation.Stop() with no argument stops every clip on the component.
    /// </summary>
    public void AnimationStop()
    {

        m_objAnimatonClip.GetComponent<Animation>().Stop();
    }

    /// <summary>
    /// Unlike SetDirectState, this has no game-over, roll, shout or skill checks. With a clip
    /// object present it always stops everything, records the state and calls NextState(16).
    /// </summary>
    public void SetAllDirectState(StateAnim InNext, AnimationID InNextAnimation)
    {

        if (this.m_objAnimatonClip != null)
        {
            this.StopAnimation();
            this.SetNextState(InNext, InNextAnimation);
            this.NextState(16);
        }
        else
        {
            Debug.LogError("erro InNextAnimation:" + InNextAnimation);
        }
    }

    /// <summary>
    /// Gates external state requests. A game over blocks every request. Unless InPlayerDie is set,
    /// a request is also dropped while ROLL or SHOUT is playing or m_bSkillsWorking is true.
    /// Example: SetDirectState(StateAnim.IDLE, AnimationID.IDLE) sent during a jump attack does
    /// nothing.
    /// </summary>
    public void SetDirectState(StateAnim InNext = StateAnim.APPEAR, AnimationID InNextAnimation = AnimationID.APPEAR, bool InPlayerDie = false)
    {

        if (this.m_bAnimGameOver)
        {
            return;
        }

        if (!InPlayerDie)
        {
            if (this.IsPlayAnimation(AnimationID.ROLL) || this.IsPlayAnimation(AnimationID.SHOUT))
            {
                return;

            }
            if (this.m_bSkillsWorking)
            {
                return;
            }
        }
        if (this.m_objAnimatonClip != null)
        {
            this.StopAnimation();
            this.StopAllAnim();
            this.SetNextState(InNext, InNextAnimation);
            // Only DIE, RUN and SHOUT call NextState at once. For any other id the clips are
            // stopped and the next state is recorded, but NextState is not called here.
            if (InNextAnimation == AnimationID.DIE || InNextAnimation == AnimationID.RUN || InNextAnimation == AnimationID.SHOUT)
            {
                this.NextState(16);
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

    public void StopAllAnim()
    {
        m_objAnimatonClip.GetComponent<Animation>().Stop();
    }

    /// <summary>
    /// Returns the clip length in seconds without applying speed, or 0 when there is no clip
    /// object. The clip name must exist in the Animation component.
    /// </summary>
    public float GetAnimPlayTime(AnimationID InAnimationID)
    {
        if (this.m_objAnimatonClip == null)
        {
            Debug.LogWarning("getanimplay null");
            return 0f;
        }
        return this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)InAnimationID]].length;
    }

    /// <summary>
    /// Plays the guard clip, then after 45% of its length switches to ATK_WALK for as long as the
    /// button stays held and the state stays DEFENCE.
    /// </summary>
    private IEnumerator DEFENCE_STATE()
    {
        this.m_bAnimationing = true;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);
        this.PlayAnimation(this.m_AnimationCurrent);
        // g_bSD_ATTACK_WORKDING stays true only during the opening 45% of the clip. The loop and
        // the lines after it clear it again.
        DHGlobal.g_bSD_ATTACK_WORKDING = true;
        yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].length * 0.45f);
        // When the button is already released at this point the loop is skipped, and the state
        // goes straight back to idle.
        while (this.m_eState == StateAnim.DEFENCE && this.m_bAnimPressButton)
        {
            DHGlobal.g_bSD_ATTACK_WORKDING = false;
            this.PlayAnimation(this.m_AnimationCurrent = AnimationID.ATK_WALK);
            yield return new WaitForEndOfFrame();
        }
        DHGlobal.g_bSD_ATTACK_WORKDING = false;
        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn)
        {
            this.SetNextState(StateAnim.RIDER_IDLE, AnimationID.RIDER_IDLE);
        }
        else
        {
            this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
        }
        this.NextState(17);
        this.m_bAnimationing = false;
        yield break;
    }

    public void SuperAnimatoinNextState(StateAnim InNext, AnimationID InNextAnimation)
    {

        SetNextState(InNext, InNextAnimation);
    }

    /// <summary>
    /// Sets AnimationState.speed for one clip. For example, 2 plays it twice as fast, and the
    /// fractional waits in the states, which read the unscaled length, do not change.
    /// </summary>
    public void SetAnimSpeed(float fspd, AnimationID InAnimationID)
    {

        m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)InAnimationID]].speed = fspd;
    }

    /// <summary>
    /// Moves the clip's playback time to its length, that is, to the last frame.
    /// </summary>
    private void SetAnimTime(AnimationID InAnimationID)
    {
        m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)InAnimationID]].time = m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)InAnimationID]].length;
    }

    /// <summary>
    /// Replays the roll clip every frame for half a second, then returns to IDLE. The second fTime
    /// assignment is the one that sets this length.
    /// </summary>
    private IEnumerator ATTACK_ROLL_STATE()
    {
        this.m_bSkillsWorking = true;
        this.m_bAnimationing = true;
        float fTime = Time.time + 0.25f;
        fTime = Time.time + 0.5f;
        while (fTime - Time.time > 0f)
        {
            this.PlayAnimation(this.m_AnimationCurrent);
            yield return new WaitForEndOfFrame();
        }

        this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
        this.NextState(18);
        this.m_bSkillsWorking = false;
        this.m_bAnimationing = false;
        yield break;
    }

    /// <summary>
    /// Marks a skill as running, then replays the skill clip and sets IDLE as the next state,
    /// waiting 80% of the current clip's length each pass.
    /// </summary>
    private IEnumerator ATTACK_SKILL_STATE()
    {
        this.m_bSkillsWorking = true;
        this.m_bAnimationing = true;
        // Saved before the loop so the UI message below reflects the skill that started this
        // state, not whatever m_AnimationCurrent holds after SetNextState.
        AnimationID InAnimation = this.m_AnimationCurrent;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_BATTLE_START);
        while (this.m_eState == StateAnim.ATTACK_SKILL)
        {
            this.PlayAnimation(this.m_AnimationCurrent);
            this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
            yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].length * 0.8f);
        }
        // Only ATTACK_SD_DASH and ATTACK_LAND_TREMOR_SKILL send a UI message. Other skills send
        // none.
        if (InAnimation == AnimationID.ATTACK_SD_DASH)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ATTACK_SD_DASH_SKILL);
        }
        else if (InAnimation == AnimationID.ATTACK_LAND_TREMOR_SKILL)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ATTACK_SECOND_SKILL);
        }
        this.NextState(18);
        this.m_bSkillsWorking = false;
        this.m_bAnimationing = false;
        yield break;
    }

    /// <summary>
    /// Plays the counter clip once, waits 80% of its length, then sets IDLE and clears the skill
    /// flags.
    /// </summary>
    private IEnumerator COUNT_ATTACK_STATE()
    {
        this.m_bSkillsWorking = true;
        this.m_bAnimationing = true;
        this.PlayAnimation(this.m_AnimationCurrent);
        yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].length * 0.8f);
        this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
        this.NextState(18);
        this.m_bSkillsWorking = false;
        this.m_bAnimationing = false;
        yield break;
    }

    /// <summary>
    /// Plays the jump attack and spins the model for 0.5 s, then resets the rotation and waits a
    /// further 25% of the clip before it releases the skill flags.
    /// </summary>
    private IEnumerator JUMP_ATTACK_STATE()
    {
        this.m_bSkillsWorking = true;
        this.m_bAnimationing = true;

        this.PlayAnimation(this.m_AnimationCurrent);
        this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
        float fTime = Time.time + 0.5f;
        while (fTime - Time.time > 0.0f)
        {
            // Mathf.Lerp clamps t to 0..1, and fTime is a game time in seconds, so t reaches 1
            // once fTime is at least about 0.22. From then on frotate is -360, which turns the
            // model at -360 degrees per second.
            float frotate = Mathf.Lerp(0f, -360f, fTime * 4.5f);
            m_objAnimatonClip.transform.Rotate(new Vector3(0, frotate, 0) * Time.deltaTime);
            yield return new WaitForEndOfFrame();

        }
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.SKILL_6_JUMPATTACK);
        // Undoes the spin so the model faces forward again. The effect transform is then set to
        // -90 degrees about X, if the component has one.
        m_objAnimatonClip.transform.localRotation = Quaternion.identity;
        if (m_objAnimatonClip.GetComponent<DHWarriorAnimFunction>().m_FxTransform != null)
        {
            m_objAnimatonClip.GetComponent<DHWarriorAnimFunction>().m_FxTransform.localRotation = Quaternion.Euler(-90, 0, 0);
        }
        yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].length * 0.25f);
        this.NextState(18);
        this.m_bSkillsWorking = false;
        this.m_bAnimationing = false;
        yield break;
    }

    /// <summary>
    /// Plays the hit-down clip for 80% of its length, then clears the skill flags and both
    /// whirlwind flags. Clearing the global m_bWhileWind ends an ongoing spin in
    /// ATTACK_SPSKILL_STATE.
    /// </summary>
    private IEnumerator HIT_DOWN_STATE()
    {
        this.m_bSkillsWorking = true;
        this.m_bAnimationing = true;
        this.PlayAnimation(this.m_AnimationCurrent);
        yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].length * 0.8f);
        this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
        this.NextState(18);
        this.m_bSkillsWorking = false;
        this.m_bAnimationing = false;
        SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;
        this.m_bSkillWhirlwind = false;
        yield break;
    }

    /// <summary>
    /// Whirlwind skill. m_bSkillWhirlwind makes a second start a no-op until this one finishes.
    /// </summary>
    private IEnumerator ATTACK_SPSKILL_STATE()
    {
        if (!this.m_bSkillWhirlwind)
        {
            this.m_bSkillWhirlwind = true;
            this.m_bAnimationing = true;
            this.m_bSkillsWorking = true;
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_BATTLE_START);
            this.PlayAnimation(this.m_AnimationCurrent);
            // The wind-up runs in two waits of 40% of the clip length each. The UI message is
            // posted between them, and then the spin starts.
            yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].clip.length * 0.4f);

            //애니메이션적중타이밍


            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ATTACK_WHIRL_WIND);
            yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].clip.length * 0.4f);

            // When m_bWhirlWindCancel is set, the spin is skipped but the cleanup below still
            // runs.
            if (!m_bWhirlWindCancel)
            {
                SingltonBase<DHGlobal>.Instance.m_bWhileWind = true;
                this.PlayAnimation(this.m_AnimationCurrent = AnimationID.ATTACK_WHIRLWINDING);
                this.OnEventPlayerAnimSound(base.gameObject, eID.ATTACK_WHIRL_WIND);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_WHIRL_WIND);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_WHIRL_WIND);
                // Spins at -3 × 360 = -1080 degrees per second, three turns per second, until the
                // global m_bWhileWind is cleared, which HIT_DOWN_STATE does.
                while (SingltonBase<DHGlobal>.Instance.m_bWhileWind)
                {
                    m_objAnimatonClip.transform.Rotate(new Vector3(0.0f, -3, 0.0f) * Time.deltaTime * 360f);
                    yield return new WaitForEndOfFrame();

                }
            }
            // The cleanup runs on both the cancelled and the spun path, so the rotation, sound,
            // movement and skill flags are always restored.
            m_objAnimatonClip.transform.localRotation = Quaternion.identity;
            SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;
            this.OnEventPlayerAnimSound(base.gameObject, eID.ATTACK_WHIRL_WIND_END);
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPlayerMovingStop", null);
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_WHIRL_WIND_END);
            this.m_bSkillsWorking = false;
            this.m_bAnimationing = false;
            SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;
            this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
            this.NextState(19);
            this.m_bSkillWhirlwind = false;
        }
        yield return new WaitForEndOfFrame();
        yield break;
    }

    public float GetAnimTime(AnimationID InAnimationCurrent)
    {
        return m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].length;
    }

    /// <summary>
    /// Mounted attack. While the button is held or a double tap is registered, it starts the attack
    /// clip if it is not already playing and waits 85% of its length. Nothing in the loop changes
    /// m_eState, so the loop ends only when another call changes the state.
    /// </summary>
    private IEnumerator RIDER_PLAYER_ATTACK_STATE()
    {
        if (!this.m_bAnimationing)
        {
            this.m_bAnimationing = true;
            this.OnEventPlayerAnimSound(base.gameObject, eID.PLAYER_WALK_STOP);
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);
            while (this.m_eState == StateAnim.RIDER_PLAYER_ATTACK)
            {
                if (m_bAnimPressButton || m_bDoubleTap)
                {
                    if (!this.IsPlayAnimation(AnimationID.RIDER_PLAYER_ATTACK))
                    {
                        this.PlayAnimation(this.m_AnimationCurrent = AnimationID.RIDER_PLAYER_ATTACK);
                        yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].clip.length * 0.85f);

                    }
                    yield return new WaitForEndOfFrame();
                }
                else
                {
                    if (!this.IsPlayAnimation(AnimationID.RIDER_PLAYER_ATTACK))
                    {
                    }
                    yield return new WaitForEndOfFrame();
                }
                yield return new WaitForEndOfFrame();

            }

            this.m_bAnimationing = false;
            this.NextState(20);
        }
        yield return new WaitForEndOfFrame();
        yield break;
    }

    /// <summary>
    /// Base sword attack. While input is held it plays EXTRA_ATTACK_BASE when neither it nor ATK01
    /// is playing, then waits 65% of the clip. Releasing input sets IDLE as the next state.
    /// m_bAnimSword keeps a second copy from running the loop.
    /// </summary>
    private IEnumerator ARTTACK_SWORD_BASE_STATE()
    {
        if (!this.m_bAnimSword)
        {
            this.m_bAnimSword = true;
            this.OnEventPlayerAnimSound(base.gameObject, eID.PLAYER_WALK_STOP);
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);
            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
            {
                this.nCountAnimation = UnityEngine.Random.Range(0, 100);
            }
            while (this.m_eState == StateAnim.ARTTACK_SWORD_BASE)
            {
                if (m_bAnimPressButton || m_bDoubleTap)
                {
                    if (!this.IsPlayAnimation(AnimationID.EXTRA_ATTACK_BASE) && !this.IsPlayAnimation(AnimationID.ATK01))
                    {
                        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
                        {
                            this.PlayAnimation(this.m_AnimationCurrent = AnimationID.EXTRA_ATTACK_BASE);
                        }
                        else
                        {
                            this.PlayAnimation(this.m_AnimationCurrent = AnimationID.EXTRA_ATTACK_BASE);
                        }
                        float fspdTime = this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].clip.length * 0.65f;
                        yield return new WaitForSeconds(fspdTime);

                    }
                    yield return new WaitForEndOfFrame();
                }
                else
                {
                    this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
                    yield return new WaitForEndOfFrame();
                }

            }

            this.m_bAnimSword = false;
            this.NextState(20);
        }
        yield break;
    }

    /// <summary>
    /// Three-stage combo, tracked in nProcessAnimation. Stage 0 plays the opening hit, stage 1
    /// plays COMBO_ATTAK1, and stage 2 plays ATK02 and waits its full length before it returns to
    /// stage 0. Releasing input at any stage sets IDLE as the next state. A stage advances only
    /// while ATK01, ATK02 and COMBO_ATTAK2 are all not playing.
    /// </summary>
    private IEnumerator ATTACK_RND_STATE()
    {
        if (!this.m_bAnimationing)
        {
            this.m_bAnimationing = true;
            this.OnEventPlayerAnimSound(base.gameObject, eID.PLAYER_WALK_STOP);
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);
            int nProcessAnimation = 0;
            // Under auto attack the counter starts from a random 0..99, so the opening pattern
            // differs between entries.
            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
            {
                this.nCountAnimation = UnityEngine.Random.Range(0, 100);
            }
            while (this.m_eState == StateAnim.ATTACK_RND)
            {
                if (nProcessAnimation == 0)
                {
                    if (m_bAnimPressButton || m_bDoubleTap)
                    {
                        if (!this.IsPlayAnimation(AnimationID.ATK01) && !this.IsPlayAnimation(AnimationID.ATK02) && !this.IsPlayAnimation(AnimationID.COMBO_ATTAK2))
                        {
                            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
                            {
                                // An even counter opens with ATK01. An odd counter opens with
                                // ATK02 when Random.Range(0, 100) is above 50 (values 51..99,
                                // 49%), otherwise with COMBO_ATTAK1 (51%).
                                if (this.nCountAnimation % 2 == 0)
                                {
                                    this.PlayAnimation(this.m_AnimationCurrent = AnimationID.ATK01);
                                }
                                else if (UnityEngine.Random.Range(0, 100) > 50)
                                {
                                    this.PlayAnimation(this.m_AnimationCurrent = AnimationID.ATK02);
                                }
                                else
                                {
                                    this.PlayAnimation(this.m_AnimationCurrent = AnimationID.COMBO_ATTAK1);
                                }
                                this.nCountAnimation++;
                                // The counter wraps after passing 100. For example, 100 becomes
                                // 101 on the next hit and is reset to 0.
                                if (this.nCountAnimation > 100)
                                {
                                    this.nCountAnimation = 0;
                                }
                            }
                            else
                            {
                                this.PlayAnimation(this.m_AnimationCurrent = AnimationID.ATK01);
                            }
                            // This is an absolute deadline: 85% of the unscaled clip length after
                            // now. For a 1.2 s clip that is Time.time + 1.02.
                            float fspdTime = this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].clip.length * 0.85f + Time.time;

                            bool boncetime = false;
                            while (fspdTime - Time.time > 0f)
                            {
                                // boncetime makes the speed-up check run at most once per opening
                                // hit. When g_bSpeedupAttack is set, ATK02 replaces the current
                                // hit 49% of the time.
                                if (!boncetime && SingltonBase<DHGlobal>.Instance.g_bSpeedupAttack)
                                {
                                    boncetime = true;

                                    if (UnityEngine.Random.Range(0, 100) > 50)
                                    {
                                        this.PlayAnimation(this.m_AnimationCurrent = AnimationID.ATK02);
                                    }

                                }

                                yield return new WaitForEndOfFrame();

                            }
                            nProcessAnimation = 1;
                        }

                        yield return new WaitForEndOfFrame();
                    }
                    else
                    {
                        // Releasing input in stage 0 sets IDLE as the next state, and the loop
                        // ends once m_eState changes.
                        this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
                        yield return new WaitForEndOfFrame();
                    }
                }
                else if (nProcessAnimation == 1)
                {
                    if (m_bAnimPressButton || m_bDoubleTap)
                    {
                        if (!this.IsPlayAnimation(AnimationID.ATK01) && !this.IsPlayAnimation(AnimationID.ATK02) && !this.IsPlayAnimation(AnimationID.COMBO_ATTAK2))
                        {
                            // COMBO_ATTAK1 starts without a wait, and the next pass moves on to
                            // stage 2.
                            this.PlayAnimation(this.m_AnimationCurrent = AnimationID.COMBO_ATTAK1);
                            nProcessAnimation = 2;
                        }
                    }
                    else
                    {
                        this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
                    }

                }
                else if (nProcessAnimation == 2)
                {
                    if (m_bAnimPressButton || m_bDoubleTap)
                    {
                        if (!this.IsPlayAnimation(AnimationID.ATK01) && !this.IsPlayAnimation(AnimationID.ATK02) && !this.IsPlayAnimation(AnimationID.COMBO_ATTAK2))
                        {
                            // After ATK02 the coroutine waits its full clip length before it
                            // resets to stage 0, so the next combo begins with a fresh opening
                            // hit.
                            this.PlayAnimation(this.m_AnimationCurrent = AnimationID.ATK02);
                            yield return new WaitForSeconds(this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strArrayAnimName[(int)this.m_AnimationCurrent]].clip.length);
                            nProcessAnimation = 0;
                        }
                    }
                    else
                    {
                        this.SetNextState(StateAnim.IDLE, AnimationID.IDLE);
                    }
                }
                yield return new WaitForEndOfFrame();

            }

            this.m_bAnimationing = false;
            this.NextState(20);
        }
        yield return new WaitForEndOfFrame();
        yield break;
    }

    /// <summary>
    /// Cross-fades to the named clip over 0.2 s, unless that clip is already playing.
    /// </summary>
    public void PlayAnimation(string InAnimName)
    {
        if (!this.m_objAnimatonClip.GetComponent<Animation>().IsPlaying(InAnimName))
        {
            this.m_objAnimatonClip.GetComponent<Animation>().CrossFade(InAnimName, 0.2f);
        }
    }

    public void StopAnimation()
    {
        this.m_objAnimatonClip.GetComponent<Animation>().Stop();
    }

    /// <summary>
    /// Stops the clip of the id last passed to PlayAnimation(AnimationID), taken from
    /// m_AnimCurrentID.
    /// </summary>
    public void stopAnimation(AnimationID InAnimID = AnimationID.IDLE)
    {
        string InName = this.m_strArrayAnimName[(int)this.m_AnimCurrentID];
        this.m_objAnimatonClip.GetComponent<Animation>().Stop(InName);
    }

    /// <summary>
    /// Returns false while the name table is still null. Otherwise it checks the clip mapped to
    /// InId on the Animation component.
    /// </summary>
    public bool IsPlayAnimation(AnimationID InId)
    {
        string strAnimationKey = null;

        if (this.m_strArrayAnimName == null)
        {
            return false;
        }
        strAnimationKey = this.m_strArrayAnimName[(int)InId];
        if (this.m_objAnimatonClip == null)
        {
            this.m_objAnimatonClip = base.gameObject;
        }
        if (this.m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strAnimationKey))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Main playback entry for the states. It records the id, checks the blocking clips, and then
    /// starts the clip only if it is not already playing and the game is not over.
    /// </summary>
    public void PlayAnimation(AnimationID InAnimID = AnimationID.IDLE)
    {
        // Recorded before any early return, so GetCurrentAnim reports the requested id even when
        // nothing plays.
        this.m_AnimCurrentID = InAnimID;
        string strAnimationKey = null;
        // On the first call with no name table the table is built but nothing is played. The clip
        // starts on the next call.
        if (this.m_strArrayAnimName == null || this.m_strArrayAnimName.Length <= 0)
        {
            this.OnIPlayerSetting();
            return;
        }
        strAnimationKey = this.m_strArrayAnimName[(int)this.m_AnimCurrentID];

        // A clip named in this list blocks every new request except DIE until it ends. For the
        // archer the list has five names. For every other class atk_wheelwind01 is added, making
        // six.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("skill01") && InAnimID != AnimationID.DIE)
            {
                return;
            }
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("atk_shield") && InAnimID != AnimationID.DIE)
            {
                return;
            }
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("atk_wheelwind02") && InAnimID != AnimationID.DIE)
            {
                return;
            }
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("roll") && InAnimID != AnimationID.DIE)
            {
                return;
            }
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("jump_atk01") && InAnimID != AnimationID.DIE)
            {
                return;
            }
        }
        else
        {
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("skill01") && InAnimID != AnimationID.DIE)
            {
                return;
            }
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("atk_shield") && InAnimID != AnimationID.DIE)
            {
                return;
            }
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("atk_wheelwind01") && InAnimID != AnimationID.DIE)
            {
                return;
            }
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("atk_wheelwind02") && InAnimID != AnimationID.DIE)
            {
                return;
            }
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("roll") && InAnimID != AnimationID.DIE)
            {
                return;
            }
            if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying("jump_atk01") && InAnimID != AnimationID.DIE)
            {
                return;
            }
        }
            

        
        if (this.m_objAnimatonClip != null)
        {
            if (!this.m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strAnimationKey))
            {
                if (this.m_bAnimGameOver)
                {
                    return;
                }

                // IDLE uses CrossFade with its default fade time. Every other id uses Play, which
                // switches to the clip immediately.
                if (InAnimID == AnimationID.IDLE)
                {
                    this.m_objAnimatonClip.GetComponent<Animation>().CrossFade(strAnimationKey);
                }
                else
                {
                    this.m_objAnimatonClip.GetComponent<Animation>().Play(strAnimationKey);
                }
            }
        }
        else
        {
            Debug.LogError("m_objAnimatonClip:" + this.m_objAnimatonClip);
        }
    }

    /// <summary>
    /// True when the Animation component holds a clip with this name.
    /// </summary>
    public bool Exist(string InName)
    {
        return this.m_objAnimatonClip.GetComponent<Animation>().GetClip(InName) != null;
    }

    /// <summary>
    /// Returns the id from the most recent PlayAnimation(AnimationID) call, which may not be the
    /// clip actually playing.
    /// </summary>
    public AnimationID GetCurrentAnim()
    {
        return this.m_AnimCurrentID;
    }

    private void LateUpdate()
    {
    }
}
