/*
 * Turns notifications and physics sphere sweeps into damage messages for the opposing player's
 * DHPlayerManager during PVP. OnInitialize subscribes three DHNotificationCenter topics and the
 * sound event, and OnExit removes them again. OnPVPSKillWorking is the dispatcher: it either runs
 * a plain swing sweep or starts one of the skill coroutines. Every hit path recomputes
 * AttackDemage, and for skills SkillDemage, against the defender's defence, adds the shared
 * critical bonus and calls OnPvpPlayerHitPlayer. The hitedEnemys list records who was struck. It
 * is cleared by swing finish, HitedEnemyCountZero and the dash, roll and whirlwind coroutines, and
 * the normal attack, roll and dash use it so a target is not struck twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHPVPSword : DHSwordBase
{
    /// <summary>
    /// Gate for OnPVPSKillWorking. It is set by OnKnife or by the ids that enable themselves, and
    /// it is cleared before each dispatch, so one notification triggers at most one action. The
    /// roll and tremor coroutines declare a local isWorking that hides this field.
    /// </summary>
    private bool isWorking;
    /// <summary>
    /// Keeps IESkillWhirlWind looping. ATTACK_WHIRL_WIND sets it and ATTACK_WHIRL_WIND_END clears
    /// it.
    /// </summary>
    private bool m_bWhirlWind;

    /// <summary>
    /// Alias over the base field m_bPlayAttackStart. While it is false, OnCheckTriger ignores every
    /// contact, so it is the switch for normal-attack damage.
    /// </summary>
    public bool m_bPlayAttakColider
    {
        get { return m_bPlayAttackStart; }
        set { m_bPlayAttackStart = value; }
    }

    int inum = 1;

    /// <summary>
    /// Arms or disarms normal-attack damage and records the hand. Arming also tags the object
    /// "sword". Disarming here leaves the tag unchanged; HitedEnemyCountZero is what sets it back
    /// to "Untagged".
    /// </summary>
    public override void SetSwordState(bool InbCollider, eHAND InHand)
    {
        m_bPlayAttakColider = InbCollider;

        if (m_bPlayAttakColider)
        {
            gameObject.tag = "sword";
        }

        m_Hand = InHand;
    }

    /// <summary>
    /// Only stores the flag. OnPVPSKillWorking reads it, so a true here lets the next skill
    /// notification through even for ids that do not enable the gate themselves.
    /// </summary>
    public override void OnKnife(bool isTrue)
    {
        isWorking = isTrue;
    }

    /// <summary>
    /// Undoes the subscriptions made in OnInitialize. The sound handler is detached only when
    /// DungeonManager exists, which matches the condition under which it was attached.
    /// </summary>
    public override void OnExit()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnPVPSwingFinish");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPVPSKillWorking");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPVPRightHandCollider");

        if (DHUIScene.DungeonManager != null)
        {
            OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        }
    }

    public override void OnInitialize()
    {
        SetState(eEventType.EVENT_MESSAGE,eID.SWORD_RIGHT_HIT);

        PNGUIEventManager.Instance.AddListener(m_eID, this.gameObject, m_EVentType);

        // The per-sword hit list is created before the observers below are added, so no
        // notification can reach a hit path before the list exists.
        hitedEnemys = new ArrayList();
        // Falls back to the first object tagged "enemy" when no root was assigned. Each coroutine
        // and OnPvpPlayerHitPlayer repeat the same lookup lazily.
        if (m_RootTransform == null)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("enemy").transform;
        }
        // A kinematic Rigidbody without gravity lets Unity report trigger contacts for this
        // collider while animation, not physics, moves it.
        gameObject.AddComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        isWorking = false;

        // The topic strings must match the RemoveObserver calls in OnExit. OnPVPSKillWorking
        // receives an eID boxed as an int; the other two handlers receive a bool.
        DHNotificationCenter.instance.AddObserver(this, OnPVPSwingFinish, "OnPVPSwingFinish");
        DHNotificationCenter.instance.AddObserver(this, OnPVPSKillWorking, "OnPVPSKillWorking");
        DHNotificationCenter.instance.AddObserver(this, OnPVPRightHandCollider, "OnPVPRightHandCollider");

        if (DHUIScene.DungeonManager != null)
        {
            // The pool manager is the source of every effect prefab that the hit paths and skills
            // instantiate.
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        if (DHUIScene.DungeonManager != null)
        {
            m_DungeonController = (DHDungeonController)DHUIScene.DungeonManager.m_PlayerController;
            OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        }

        // Seeds the base power from the weapon level. Every hit path overwrites
        // AttackDemage with a defence-adjusted value.
        OnWeaponLevelType(WeaponType.SWORD_001, eWeapon.LEVEL_01);
        m_GameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;
        // Requires m_PlayerAnim to be assigned before initialization.
        m_DHWarriorAnimFunction = m_PlayerAnim.GetComponent<DHWarriorAnimFunction>();
        // Starts untagged; SetSwordState(true, ...) is what gives the object the "sword" tag.
        gameObject.tag = "Untagged";

        // This is only a starting value. Each skill hit replaces SkillDemage with the result of
        // AtkEnemyBySkill.
        SkillDemage = 1.2f;
    }
    
    //20150113 트리머 사운드추가
    public void OnTremorSnd()
    {
        // Raises the sound event that OnInitialize wired to the dungeon sound manager.
        OnEventSound(gameObject, eID.ATTACK_TREMOR_SKILL);
    }

    public void OnShieldAttackSnd()
    {
        OnEventSound(gameObject, eID.SHIELD_COUNT_ATTACK);
    }

    //20141217 평타 데미지 추가
    public override void OnCheckTriger( Collider hit = null ,bool InOut = false)
    {
        // Normal attacks do damage only while armed, either by SetSwordState or by
        // OnFrontRightCollider.
        if (!m_bPlayAttakColider)
        {
            return;
        }

        // Only colliders tagged "Player" can be damaged, and only those that pass the base check
        // m_bFrontEnemy.
        if (hit.gameObject.CompareTag("Player"))
        {
            if (!m_bFrontEnemy(hit.transform.position))
                return;


            // The Count <= 0 test allows one target per swing. Once anyone is in hitedEnemys,
            // further contacts are ignored until swing finish or HitedEnemyCountZero clears the
            // list.
            if (hitedEnemys.Count <= 0 && !hitedEnemys.Contains(hit.gameObject))
            {
                hitedEnemys.Add(hit.gameObject);
                //20150204 몬스터 타격 이펙트
                GameObject fx2 = (GameObject)Instantiate(
                    m_DHDungeonPoolManager.GetObjectList(eID.FX_FOLLOW_BLOOD), Vector3.zero, Quaternion.identity);
                // The blood effect is spawned at the world origin with no parent, while the light
                // flash sits 1 unit above the target.
                fx2.SetActive(true);

                GameObject fx3 = (GameObject)Instantiate(
                    m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0, 1f, 0), Quaternion.identity);
                fx3.SetActive(true);

                // The defence used depends on which slot this client is. WARRIOR reads
                // DHCharacterInfo.fDef, otherwise DHTheOtherPlayersInfo.fDef.
                if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                {
                    //20150710 - 타격당하는 적(플레이어) 방어력 리턴
                    AttackDemage = PVPCharacterInfo.AtkEnemy(DHCharacterInfo.fDef);
                }
                else
                {
                    AttackDemage = PVPCharacterInfo.AtkEnemy(DHTheOtherPlayersInfo.fDef);
                }
                
                // The critical bonus is a percentage of the base value: AttackDemage 100 with
                // fCriticalDamage 50 gives 100 + 100 * 0.5 = 150. It needs both a positive stat
                // and the global bCritial flag, and the boosted value is also posted as OnCritical
                // before the damage is sent.
                if( PVPCharacterInfo.fCriticalDamage > 0.0f )
                {
                    if( SingltonBase<DHGlobal>.Instance.bCritial )
                    {
                        float fCritical = AttackDemage + AttackDemage * (PVPCharacterInfo.fCriticalDamage * 0.01f);

                        DHNotificationCenter.instance.PostNotification("OnCritical", fCritical);

                        OnPvpPlayerHitPlayer(hit, fCritical);
                    }
                    else
                    {
                        OnPvpPlayerHitPlayer(hit, AttackDemage);
                    }
                }
                else
                {
                    OnPvpPlayerHitPlayer(hit, AttackDemage);
                }
            }
        }
    }

    private void OnPvpPlayerHitPlayer(Collider hit , float fAttackDemageByEnemy)
    {
        // m_RootTransform is resolved lazily here and passed as the damage source along with the
        // amount.
        if (m_RootTransform == null)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("enemy").transform;
        }

        if (m_RootTransform != null)
        {
            hit.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(m_RootTransform, fAttackDemageByEnemy);
        }
    }
    //20150220 스턴
    private void OnPvpPlayerHitPlayerSTUN(Collider hit)
    {
        // Sent as a separate message, after the damage message, by OnSkillShieldDash.
        hit.GetComponent<DHPlayerManager>().OnStunStart();
    }


    //20141217 방패 굴러가기 스킬 추가
    private void OnSkillRollAttak( Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSING_ROLL_SKILL_ATTAK)
    {
        // Roll hits use the same tag and front check as the normal attack but track each target
        // separately, so several players can each be struck once during one roll.
        if (hit.gameObject.CompareTag("Player"))
        {
            if (!m_bFrontEnemy(hit.transform.position))
                return;

            if (!hitedEnemys.Contains(hit.gameObject))
            {
                hitedEnemys.Add(hit.gameObject);

                GameObject fx3 = (GameObject)Instantiate(
               m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f, Quaternion.identity);
                fx3.SetActive(true);

                // Skill damage is AttackDemage plus SkillDemage. SkillDemage comes from
                // AtkEnemyBySkill, applied to the defence-adjusted AttackDemage and this hit type.
                if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                {
                    // 현재 플레이어의 무기 공격력
                    AttackDemage = PVPCharacterInfo.AtkEnemy(DHCharacterInfo.fDef);
                    
                    // 현재플레이어가 착용한 스킬레벨과
                    SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);
                }
                else
                {
                    AttackDemage = PVPCharacterInfo.AtkEnemy(DHTheOtherPlayersInfo.fDef);
                    SkillDemage = DHTheOtherPlayersInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);
                }

                // The critical bonus scales only AttackDemage: base 100, skill 40 and
                // fCriticalDamage 50 give 40 + 100 + 50 = 190. Unlike the other paths, the roll
                // does not post OnCritical.
                if (PVPCharacterInfo.fCriticalDamage > 0.0f)
                {
                    if (SingltonBase<DHGlobal>.Instance.bCritial)
                    {
                        OnPvpPlayerHitPlayer(hit, SkillDemage + AttackDemage + AttackDemage * (PVPCharacterInfo.fCriticalDamage * 0.01f));
                    }
                    else
                    {
                        OnPvpPlayerHitPlayer(hit, SkillDemage + AttackDemage);
                    }
                }
                else
                {
                    OnPvpPlayerHitPlayer(hit, SkillDemage + AttackDemage);
                }
            }
        }
    }

    //20141222 방패 종료 넉백 수정
    private void OnSkillShieldDash(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_SHIED_STUN_SKILL)
    {
        // The shield dash has no front check. Any Player-tagged collider in the sphere that is not
        // yet in hitedEnemys is hit once.
        if (hit.gameObject.CompareTag("Player") && !hitedEnemys.Contains(hit.gameObject))
        {
            hitedEnemys.Add(hit.gameObject);
            GameObject fx3 = (GameObject)Instantiate(
                m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f, Quaternion.identity);
            fx3.SetActive(true);

            if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            {
                AttackDemage = PVPCharacterInfo.AtkEnemy(DHCharacterInfo.fDef);
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);
            }
            else
            {
                AttackDemage = PVPCharacterInfo.AtkEnemy(DHTheOtherPlayersInfo.fDef);
                SkillDemage = DHTheOtherPlayersInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);
            }

            // Every branch ends with the same stun after the damage; only the amount and the
            // OnCritical post differ.
            if (PVPCharacterInfo.fCriticalDamage > 0.0f)
            {
                if (SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    float fCritical = AttackDemage + SkillDemage + AttackDemage * (PVPCharacterInfo.fCriticalDamage * 0.01f);

                    DHNotificationCenter.instance.PostNotification("OnCritical", fCritical);

                    OnPvpPlayerHitPlayer(hit, fCritical);
                    
                    OnPvpPlayerHitPlayerSTUN(hit);
                }
                else
                {
                    OnPvpPlayerHitPlayer(hit, SkillDemage + AttackDemage);
                    
                    OnPvpPlayerHitPlayerSTUN(hit);
                }
            }
            else
            {
                OnPvpPlayerHitPlayer(hit, SkillDemage + AttackDemage);
                OnPvpPlayerHitPlayerSTUN(hit);
            }
        }
    }

    /// <summary>
    /// A tremor pulse hit. Unlike the roll and dash, it neither checks nor adds to hitedEnemys, so
    /// a player inside several pulses of OnLandTremor takes damage from each one.
    /// </summary>
    public override void OnLandTremorTriger( Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
    {
        if (hit.gameObject.CompareTag("Player"))
        {
            if (!m_bFrontEnemy(hit.transform.position))
                return;

            GameObject fx3 = (GameObject)Instantiate(
               m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f, Quaternion.identity);
            fx3.SetActive(true);

            if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            {
                AttackDemage = PVPCharacterInfo.AtkEnemy(DHCharacterInfo.fDef);
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);
            }
            else
            {
                AttackDemage = PVPCharacterInfo.AtkEnemy(DHTheOtherPlayersInfo.fDef);
                SkillDemage = DHTheOtherPlayersInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);
            }

            if (PVPCharacterInfo.fCriticalDamage > 0.0f)
            {
                if (SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    // Same formula as the dash: the critical adds fCriticalDamage percent of
                    // AttackDemage on top of AttackDemage + SkillDemage.
                    float fCritical = AttackDemage + SkillDemage + AttackDemage * (PVPCharacterInfo.fCriticalDamage * 0.01f);

                    DHNotificationCenter.instance.PostNotification("OnCritical", fCritical);

                    OnPvpPlayerHitPlayer(hit, fCritical);
                }
                else
                {
                    OnPvpPlayerHitPlayer(hit, AttackDemage + SkillDemage);
                }
            }
            else
            {
                OnPvpPlayerHitPlayer(hit, AttackDemage + SkillDemage);
            }
        }
    }

    //20150129
    private void OnSkillTrigerWhirlWind(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSING_WHIRL_WIND_SKILL)
    {
        // Whirlwind hits have no front check and no hitedEnemys bookkeeping, so a player is
        // damaged on every sweep of IESkillWhirlWind. Each hit also rerolls the shared bCritial
        // flag, which the other paths only read.
        if (hit.gameObject.CompareTag("Player"))
        {
            //20150309 - 유니티 3으로 스위핑 히팅 크리티컬로 변경
            SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();

            GameObject fx3 = (GameObject)Instantiate(
                m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f, Quaternion.identity);
            fx3.SetActive(true);

            if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            {
                AttackDemage = PVPCharacterInfo.AtkEnemy(DHCharacterInfo.fDef);
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);
            }
            else
            {
                AttackDemage = PVPCharacterInfo.AtkEnemy(DHTheOtherPlayersInfo.fDef);
                SkillDemage = DHTheOtherPlayersInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);
            }

            if (PVPCharacterInfo.fCriticalDamage > 0.0f)
            {
                if (SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    float fCritical = AttackDemage + SkillDemage + AttackDemage * (PVPCharacterInfo.fCriticalDamage * 0.01f);

                    DHNotificationCenter.instance.PostNotification("OnCritical", fCritical);

                    OnPvpPlayerHitPlayer(hit, fCritical);
                }
                else
                {
                    OnPvpPlayerHitPlayer(hit, AttackDemage + SkillDemage);
                }
            }
            else
            {
                OnPvpPlayerHitPlayer(hit, AttackDemage + SkillDemage);
            }
        }
    }

    //20141217 방패 딜레이 추가
    private IEnumerator OnShieldDash()
    {
        // A single sweep, unlike the roll: one sphere around m_RootTransform, then a 0.15 s pause
        // before the hit list is cleared.
        float radius = 1.5f;// 이번공식
        float fswingtime = 0.5f;
        float fStartTimeMg = Time.time + fswingtime;

        if (m_RootTransform == null)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("enemy").transform;
        }
        ObscuredInt skill3 = ObscuredPrefs.GetInt("act_skill_3");
        // The radius grows with the level stored under "act_skill_3": levels 1 to 5 give 2.0, 2.8,
        // 3.2, 3.6 and 4.0, and any other value keeps 1.5.
        switch ((int)skill3)
        {
            case 1:
                radius = 2.0f;
                break;
            case 2:
                radius = 2.8f;
                break;
            case 3:
                radius = 3.2f;
                break;
            case 4:
                radius = 3.6f;
                break;
            case 5:
                radius = 4.0f;
                break;
        }
        // The sphere is centred on the root itself, with no forward offset.
        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position, radius);
        foreach (var hit in colliders)
        {
            if (!hit)
                continue;

            if (fswingtime < 0)
            {
                continue;
            }

            OnSkillShieldDash(hit, HIT_TYPE.eUSE_SHIED_STUN_SKILL);
        }

        if (Time.time - fStartTimeMg > 0)
        {
            isWorking = false;
        }

        // Clearing hitedEnemys after the pause lets a later dash strike the same targets.
        // HitedEnemyCountZero also disarms normal attacks.
        yield return new WaitForSeconds(0.15f);
        HitedEnemyCountZero();
        yield return new WaitForEndOfFrame();
    }

    //20141217 방패 굴러가기 스킬 추가
    //20150301 스킬 영향 리젠으로 변경
    private IEnumerator OnRollSkillAttack()
    {
        // Sweeps repeat every 0.15 s until 0.5 s have passed. The checks fall at about 0, 0.15,
        // 0.3, 0.45 and 0.6 s, and the last one ends the loop, so there are roughly five sweeps.
        float radius = 1.5f;// 이번공식
        float fswingtime = 0.5f;
        float fStartTimeMg = Time.time + fswingtime;
        // This local flag hides the field of the same name; only this loop reads it.
        bool isWorking = true;

        if (m_RootTransform == null)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("enemy").transform;
        }
        // The sphere's forward offset depends on the level under "act_skill_4": 3 gives 0.5, 4
        // gives 0.8 and 5 gives 1.2. Other levels keep 0.5.
        float Ratio = 0.5f;
        ObscuredInt skill3 = ObscuredPrefs.GetInt("act_skill_4");
        switch((int)skill3)
        {
            case 3: Ratio = 0.5f; break;
            case 4: Ratio = 0.8f; break;
            case 5: Ratio = 1.2f; break;
        }

        // Levels 3 and above also show a roll effect parented to the root, 1 unit above it, so the
        // effect follows the roll.
        if ((int)skill3 >= 3)
        {
            GameObject objBase = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ROLL_ATTACK_SKILL), Vector3.zero, Quaternion.identity);
            objBase.SetActive(true);
            objBase.transform.parent = m_RootTransform;
            objBase.transform.localPosition = new Vector3(0, 1, 0);
        }

        while (isWorking)
        {
            Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position + m_RootTransform.forward * Ratio, radius);
            foreach (var hit in colliders)
            {
                if (!hit)
                    continue;

                if (fswingtime < 0)
                {
                    continue;
                }
                // hitedEnemys limits each player to one hit across all sweeps of this roll.
                OnSkillRollAttak(hit, HIT_TYPE.eUSING_ROLL_SKILL_ATTAK);
            }

            if (Time.time - fStartTimeMg > 0)
            {
                isWorking = false;
            }

            yield return new WaitForSeconds(0.15f);
        }
        // Once the roll ends, clears the list and disarms normal attacks.
        HitedEnemyCountZero();
        yield return new WaitForEndOfFrame();
    }

    //20150301 점프 어택 스킬 추가
    private IEnumerator OnJumpAttackSkill()
    {
        if (m_RootTransform == null)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("enemy").transform;
        }
        // OnCollider receives Ratio as the sphere's forward offset and rnd as its radius. m_ratio
        // scales where the effect is placed.
        float Ratio = 0.5f;
        float rnd = 0f;
        float m_ratio = 1f;

        ObscuredInt SkillLv = ObscuredPrefs.GetInt("act_skill6_" + (int)DHGlobal.g_CurrentPlayerIndex);

        if ((int)SkillLv <= 0)
        {
            SkillLv = 1;
        }

        // The level stored under "act_skill6_" plus the player index is read and raised to at
        // least 1, then set to 1 here. The single-pulse branch is therefore taken: a sphere of
        // radius 1 centred 0.5 ahead, with the bounce effect 1 unit ahead of the root's local
        // position.
        SkillLv = 1;

        if ((int)SkillLv == 1)
        {
            rnd += 1f;
            OnCollider(Ratio, rnd);

            GameObject objBase = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                m_RootTransform.localPosition + m_RootTransform.forward * m_ratio * rnd, Quaternion.identity);

            objBase.SetActive(true);
            yield return new WaitForSeconds(0.15f);
            // Clears the field gate after the pause, so the next skill notification has to open it
            // again.
            isWorking = false;
        }
        else if((int)SkillLv >= 2 && (int)SkillLv <= 3)
        {
            Ratio += 0.5f;
            rnd += 1f;
            OnCollider(Ratio, rnd);

            GameObject objBase1 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                m_RootTransform.localPosition * m_ratio * rnd, Quaternion.identity);

            objBase1.SetActive(true);
            yield return new WaitForSeconds(0.15f);

            Ratio += 0.5f;
            rnd = rnd + 1.5f;
            OnCollider(Ratio, rnd);

            GameObject objBase2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                m_RootTransform.localPosition * m_ratio * rnd, Quaternion.identity);

            objBase2.SetActive(true);
            yield return new WaitForSeconds(0.15f);
            isWorking = false;
        }
        else
        {
            Ratio += 0.5f;
            rnd += 1f;
            OnCollider(Ratio, rnd);

            GameObject objBase1 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                m_RootTransform.localPosition * m_ratio * rnd, Quaternion.identity);

            objBase1.SetActive(true);
            yield return new WaitForSeconds(0.15f);

            Ratio += 0.5f;
            rnd = rnd + 1.5f;
            OnCollider(Ratio, rnd);

            GameObject objBase2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                m_RootTransform.localPosition * m_ratio * rnd, Quaternion.identity);

            objBase2.SetActive(true);
            yield return new WaitForSeconds(0.15f);

            Ratio += 0.5f;
            rnd = rnd + 1.5f;
            OnCollider(Ratio, rnd);

            GameObject objBase3 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                m_RootTransform.localPosition * m_ratio * rnd, Quaternion.identity);

            objBase3.SetActive(true);
            yield return new WaitForSeconds(0.15f);
            isWorking = false;
        }
    }

    //20141218 방패 딜레이 추가
    private IEnumerator OnLandTremor()
    {
        // Local flag; each branch clears it after its pulses, so the loop body runs once.
        bool isWorking = true;

        if (m_RootTransform == null)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("enemy").transform;
        }
        float Ratio = 0.5f;
        float rnd = 0f;
        float m_ratio = 1f;

        // The pulse count depends on the level under "act_skill_1": 1 gives one pulse, 2 or 3 give
        // two, and any other value gives three.
        ObscuredInt SkillLv = ObscuredPrefs.GetInt("act_skill_1");

        while (isWorking)
        {
            if ((int)SkillLv == 1)
            {
                // One pulse: radius 3 with the sphere 0.5 ahead and the effect 3 units ahead.
                rnd += 3f;
                OnCollider(Ratio, rnd);

                // 효과
                GameObject objBase = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                    m_RootTransform.localPosition + m_RootTransform.forward * m_ratio * rnd, Quaternion.identity);

                objBase.SetActive(true);
                yield return new WaitForSeconds(0.15f);
                isWorking = false;
            }
            else if ((int)SkillLv >= 2 && (int)SkillLv <= 3)
            {
                // Two pulses 0.15 s apart: radius 3 at offset 1.0, then radius 4.5 at offset 1.5.
                Ratio += 0.5f;
                rnd += 3f;
                OnCollider(Ratio, rnd);

                GameObject objBase1 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                    m_RootTransform.localPosition + m_RootTransform.forward * m_ratio * rnd, Quaternion.identity);

                objBase1.SetActive(true);
                yield return new WaitForSeconds(0.15f);

                Ratio += 0.5f;
                rnd = rnd + 1.5f;
                OnCollider(Ratio, rnd);

                GameObject objBase2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                    m_RootTransform.localPosition + m_RootTransform.forward * m_ratio * rnd, Quaternion.identity);

                objBase2.SetActive(true);
                yield return new WaitForSeconds(0.15f);
                isWorking = false;
            }
            else
            {
                // Three pulses: radii 3, 4.5 and 6 at offsets 1.0, 1.5 and 2.0, each followed by a
                // 0.15 s pause.
                Ratio += 0.5f;
                rnd += 3f;
                OnCollider(Ratio, rnd);

                GameObject objBase1 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                    m_RootTransform.localPosition + m_RootTransform.forward * m_ratio * rnd, Quaternion.identity);

                objBase1.SetActive(true);
                yield return new WaitForSeconds(0.15f);

                Ratio += 0.5f;
                rnd = rnd + 1.5f;
                OnCollider(Ratio, rnd);

                GameObject objBase2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                    m_RootTransform.localPosition + m_RootTransform.forward * m_ratio * rnd, Quaternion.identity);

                objBase2.SetActive(true);
                yield return new WaitForSeconds(0.15f);

                Ratio += 0.5f;
                rnd = rnd + 1.5f;
                OnCollider(Ratio, rnd);

                GameObject objBase3 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                    m_RootTransform.localPosition + m_RootTransform.forward * m_ratio * rnd, Quaternion.identity);

                objBase3.SetActive(true);
                yield return new WaitForSeconds(0.15f);
                isWorking = false;
            }
        }
    }

    /// <summary>
    /// Normal-attack sweep. The assignment inside the call arms m_bPlayAttakColider and also passes
    /// true, so OnCheckTriger accepts the contacts. For ATTACK_HOR_RIGHT the sphere has radius 2
    /// and is centred 0.5 ahead of the root.
    /// </summary>
    private void OnFrontRightCollider(float Ratio, float radius)
    {
        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position + m_RootTransform.forward * Ratio, radius);
        foreach (var hit in colliders)
        {
            if (!hit)
                continue;

            OnCheckTriger(hit, m_bPlayAttakColider = true);
        }
    }

    /// <summary>
    /// Tremor pulse: every collider in a sphere of the given radius, offset by Ratio along the
    /// root's forward direction, is passed to OnLandTremorTriger.
    /// </summary>
    private void OnCollider(float Ratio, float radius)
    {
        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position + m_RootTransform.forward * Ratio, radius);
        foreach (var hit in colliders)
        {
            if (!hit)
                continue;
            OnLandTremorTriger(hit, HIT_TYPE.eUSE_TREMOR_SKILL);
        }
    }

    public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
    {
        // Only the level is used; AttackDemage becomes the global weapon power for that level.
        AttackDemage = SingltonBase<DHGlobal>.Instance.GetWeaponePower(InWeaponeLevel);
    }

    private void OnPVPSwingFinish(object n)
    {
        // Order matters. SwingSound reads hitedEnemys to choose between a miss sound and a hit
        // sound, and only then is the list cleared for the next swing. The bool payload selects
        // the combo swing sound.
        GameObject fx = (GameObject)Instantiate(
           DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_PLAYER_SWING_DUST), m_RootTransform.position + new Vector3(0, 0.3f, 0), Quaternion.identity);
        fx.SetActive(true);
        bool SwingBool = (bool)n;
        SwingSound(SwingBool);
        HittedCountReset(2000);
    }
    //20150122 공격사운드 추가
    private void SwingSound(bool nbool)
    {
        // An empty list means the swing struck nobody, so a swing sound plays; otherwise the hit
        // sound plays.
        if (hitedEnemys.Count <= 0)
        {
            if (!nbool)
            {
                OnEventSound(gameObject, eID.ATTACK_HOR_RIGHT);
            }
            else
            {
                OnEventSound(gameObject, eID.ATTACK_BACK_TO_FRONT_COMBO);
            }
        }
        else
        {
            OnEventSound(gameObject, eID.MONSTER_HIT);
        }
    }

    //20150114 평타공격 지연 버그 수정
    public void HitedEnemyCountZero()
    {
        // Disarms normal attacks, drops the "sword" tag and clears hitedEnemys. The dash and roll
        // coroutines and RESET_ENEMY_HIT_COUNT all come through here.
        m_bPlayAttakColider = false;
        if (!m_bPlayAttakColider)
        {
            gameObject.tag = "Untagged";
        }
        HittedCountReset(1000);
    }

    /// <summary>
    /// Empties hitedEnemys so the next swing or skill can strike the same targets again.
    /// </summary>
    private void HittedCountReset(int i)
    {
        if (hitedEnemys.Count > 0)
        {
            hitedEnemys.Clear();
        }
    }

    //20141217 방패스킬  추가
    private void OnPVPSKillWorking(object obj)
    {
        // The payload arrives as a boxed int and is cast to eID.
        eID kid = (eID)(int)obj;

        // RESET_ENEMY_HIT_COUNT clears the hit state first. It is not an id that opens the gate,
        // so it does anything further only if isWorking was already true.
        if (kid == eID.RESET_ENEMY_HIT_COUNT)
        {
            HitedEnemyCountZero();
        }

        // These ids open the gate themselves. ATTACK_SECOND_SKILL and ATTACK_SD_DASH_SKILL are not
        // listed, so the tremor and the shield dash start only when isWorking was set earlier, for
        // example by OnKnife(true).
        switch (kid)
        {
            case eID.ATTACK_HOR_RIGHT:
            case eID.ATTACK_WHIRL_WIND:
            case eID.ATTACK_WHIRL_WIND_END:
            case eID.SHIELD_DEFENCE:
            case eID.FX_ROLL_ATTACK_SKILL:
            case eID.RESET_SWORD_COLLIDER:
            case eID.SKILL_6_JUMPATTACK:
            case eID.SCALE_OUT:
                isWorking = true; break;
        }

        if (!isWorking)
        {
            return;
        }

        // Closing the gate before acting means a repeated notification needs a fresh enable.
        isWorking = false;

        if (kid == eID.ATTACK_HOR_RIGHT)
        {
            OnFrontRightCollider(0.5f, 2f);
        }
        else if (kid == eID.ATTACK_SECOND_SKILL)
        {
            StartCoroutine("OnLandTremor");
        }
        else if (kid == eID.ATTACK_SD_DASH_SKILL)
        {
            OnFXShieldDash();
            FXShiledCross();
            StartCoroutine("OnShieldDash");
        }
        else if (kid == eID.SHIELD_DEFENCE)
        {
            OnFXShieldDash();
        }
        else if (kid == eID.ATTACK_WHIRL_WIND)
        {
            m_bWhirlWind = true;
            StartCoroutine(IESkillWhirlWind(kid));
        }
        else if (kid == eID.ATTACK_WHIRL_WIND_END)
        {
            m_bWhirlWind = false;
        }
        else if (kid == eID.FX_ROLL_ATTACK_SKILL)
        {
            StartCoroutine("OnRollSkillAttack");
        }
        else if (kid == eID.RESET_SWORD_COLLIDER)
        {
            // Resetting the sword collider also clears the global critical flag, so a pending
            // critical does not carry into the next normal hit.
            SingltonBase<DHGlobal>.Instance.bCritial = false;

            SetSwordState(false, eHAND.RIGHT);
        }
        else if(kid == eID.SKILL_6_JUMPATTACK)
        {
            StartCoroutine("OnJumpAttackSkill");
        }
    }

    private void FXShiledCross()
    {
        GameObject objBase = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_SD_DASH_CROSS), m_RootTransform.localPosition, Quaternion.identity);
        objBase.SetActive(true);
    }

    private void OnFXShieldDash()
    {
        // The dash effect is attached to the shield's parent at its local origin, so it moves with
        // the shield.
        GameObject objBase = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_SD_DASH), Vector3.zero, Quaternion.identity);
        objBase.transform.parent = m_Shield.parent;
        objBase.transform.localPosition = Vector3.zero;
        objBase.transform.localRotation = Quaternion.identity;
        objBase.SetActive(true);
    }

    private void OnPVPRightHandCollider(object obj)
    {
        // The bool payload enables or disables the sword's BoxCollider.
        bool Hit = (bool)obj;

        GetComponent<BoxCollider>().enabled = Hit;
    }

    IEnumerator IESkillWhirlWind(eID InEID)
    {
        // Sweeps a sphere of radius 1.1 around the root, handling one collider per frame, then
        // waits 0.25 s. It stops only after ATTACK_WHIRL_WIND_END clears m_bWhirlWind, and it
        // clears hitedEnemys at the end.
        float radius = 1.1f;// 이번공식
        while (m_bWhirlWind)
        {
            Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position, radius);
            foreach (var hit in colliders)
            {
                if (!hit)
                    continue;

                OnSkillTrigerWhirlWind(hit, HIT_TYPE.eUSING_WHIRL_WIND_SKILL);

                // Yielding inside the loop spreads one sweep over several frames: a sweep that
                // finds three colliders takes three frames plus the 0.25 s wait.
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForSeconds(0.25f);
        }
        HittedCountReset(3000);
        yield return new WaitForEndOfFrame();
    }
}
