/*
 * Runs a melee sword in a Unity scene, turning trigger contacts and physics sphere sweeps into
 * damage on dungeon enemies, PvP opponents and breakable items, with hit effects and sounds.
 * OnInitialize subscribes to notification-center messages and OnExit removes the same
 * subscriptions. Most skill actions arrive through OnSKillWorking, which runs a sweep or starts
 * the matching coroutine. Hit paths act on colliders tagged "enemy", compute damage from
 * DHCharacterInfo with an optional critical bonus, and pass it to EnemyAIBase.OnEnemyGauge or
 * PVPPlayerManager. The shared list hitedEnemys records targets already struck, so the paths that
 * consult it hit each target once until a swing finish, reset or coroutine end clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

using DungeonDLL;



public class DHSword : DHSwordBase
{
    /// <summary>
    /// Wraps the base field m_bPlayAttackStart. OnCheckTriger and OnCheckPVPTriger return at once
    /// while it is false, so it is the master switch for normal swing hits.
    /// </summary>
    public bool m_bPlayAttakColider
    {
        get { return m_bPlayAttackStart; }
        set { m_bPlayAttackStart = value; }
    }
    /// <summary>
    /// One-shot permission for OnSKillWorking. OnKnife or a listed event id sets it, and
    /// OnSKillWorking clears it before dispatching, so each permission runs at most one action.
    /// </summary>
    bool isWorking = false;

    /// <summary>
    /// Keeps IESkillWhirlWind looping. ATTACK_WHIRL_WIND sets it and ATTACK_WHIRL_WIND_END clears
    /// it.
    /// </summary>
    bool m_bWhirlWind = false;
    /// <summary>
    /// Cap on targets per swing, recomputed on each OnCheckTriger call: 3 for a COMBO hand, 5 for
    /// any other hand.
    /// </summary>
    int inum = 1;

    public DHSword()
    {
    }

    /// <summary>
    /// Arms or disarms the swing collider and records which hand or combo is swinging; m_Hand later
    /// picks the hit type and effect direction.
    /// </summary>
    public override void SetSwordState(bool InbCollider, eHAND InHand)
    {
        m_bPlayAttakColider = InbCollider;
        if (true == m_bPlayAttakColider)
        {
            // The tag is set only when arming. Disarming here leaves the tag unchanged;
            // HitedEnemyCountZero is the path that sets it back to "Untagged".
            this.gameObject.tag = "sword";
        }
        m_Hand = InHand;

    }

    /// <summary>
    /// Grants or revokes the one-shot permission that OnSKillWorking needs for event ids outside
    /// its auto-enabling list.
    /// </summary>
    public override void OnKnife(bool isTrue)
    {
        isWorking = isTrue;
    }

    /// <summary>
    /// Undoes OnInitialize's three observer registrations and its sound subscription, so messages
    /// stop reaching this object once it leaves the scene.
    /// </summary>
    public override void OnExit()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnSwingFinish");
        DHNotificationCenter.instance.RemoveObserver(this, "OnSKillWorking");
        DHNotificationCenter.instance.RemoveObserver(this, "OnRightHandCollider");

        if (null != DHUIScene.DungeonManager)
        {
            // Guarded by the same DungeonManager null check as the subscription in OnInitialize,
            // so add and remove stay paired.
            OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        }
    }

    /// <summary>
    /// Sets up the sword before use. m_PlayerAnim must already be assigned, because its
    /// DHWarriorAnimFunction component is fetched near the end.
    /// </summary>
    public override void OnInitialize()
    {

        SetState(eEventType.EVENT_MESSAGE, eID.SWORD_RIGHT_HIT);
        SingltonBase<PNGUIEventManager>.Instance.AddListener(m_eID, this.gameObject, m_EVentType);
        // Creates a fresh hit list. Every hit path and reset method uses it, so nothing here may
        // run before initialization.
        hitedEnemys = new ArrayList();

        if (null == m_RootTransform)
        {
            // Falls back to the object tagged "Player" as the origin for sweeps and for the
            // attacker passed to enemies.
            m_RootTransform = GameObject.FindGameObjectWithTag("Player").transform;
        }

        // In Unity, trigger callbacks need a Rigidbody on one of the two colliders. Kinematic with
        // no gravity lets the sword receive OnTrigger events without physics moving it.
        this.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        this.gameObject.GetComponent<Rigidbody>().useGravity = false;
        isWorking = false;

        // The same three message names are removed in OnExit; adding one here means removing it
        // there as well.
        DHNotificationCenter.instance.AddObserver(this, OnSwingFinish, "OnSwingFinish");
        DHNotificationCenter.instance.AddObserver(this, OnSKillWorking, "OnSKillWorking");
        DHNotificationCenter.instance.AddObserver(this, OnRightHandCollider, "OnRightHandCollider");

        if (null != DHUIScene.DungeonManager)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        if (null != DHUIScene.DungeonManager)
        {
            // The cast assumes the dungeon's player controller is a DHDungeonController;
            // PlayerHitPvpPlayer reads Target_CurrentPlayer from it.
            m_DungeonController = (DHDungeonController)DHUIScene.DungeonManager.m_PlayerController;

            OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        }

        // Seeds AttackDemage from the level-1 weapon power. Each hit path recomputes AttackDemage
        // before using it.
        OnWeaponLevelType(WeaponType.SWORD_001, eWeapon.LEVEL_01);

        m_GameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;


        m_DHWarriorAnimFunction = m_PlayerAnim.GetComponent<DHWarriorAnimFunction>();

        // Starts untagged; SetSwordState(true, ...) gives the "sword" tag only while a swing is
        // armed.
        this.gameObject.tag = "Untagged";
        // Starting value only; the skill handlers overwrite SkillDemage on every hit.
        SkillDemage = 1.2f;
    }

    /// <summary>
    /// Sound hooks raised through OnEventSound, which OnInitialize bound to the dungeon sound
    /// manager.
    /// </summary>
    public void OnTremorSnd()
    {
        OnEventSound(this.gameObject, eID.ATTACK_TREMOR_SKILL);
    }

    public void OnShieldAttackSnd()
    {
        OnEventSound(this.gameObject, eID.SHIELD_COUNT_ATTACK);
    }

    /// <summary>
    /// Enter, Stay and Exit all route to the same check, so a target can be struck on any of the
    /// three callbacks. Stay fires every physics step, and the hit list keeps repeats out.
    /// </summary>
    protected override void OnTriggerEnter(Collider other)
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            OnCheckPVPTriger(other, false);
        }
        else
        {
            OnCheckTriger(other, false);
        }
    }

    protected override void OnTriggerStay(Collider other)
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            OnCheckPVPTriger(other, false);
        }
        else
        {
            OnCheckTriger(other, false);
        }
    }

    protected override void OnTriggerExit(Collider other)
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            OnCheckPVPTriger(other, false);
        }
        else
        {
            OnCheckTriger(other, false);
        }
    }
    /// <summary>
    /// PvP swing hit. Damage is based on the opponent's PvP defence, and the target must have a
    /// PVPPlayerManager component.
    /// </summary>
    protected override void OnCheckPVPTriger(Collider hit = null, bool InOut = false)
    {
        if (m_bPlayAttakColider == false)
        {
            return;
        }

        if (hit.gameObject.CompareTag("enemy"))
        {
            
            // m_bFrontEnemy is a base-class test; a false result drops the contact.
            if(m_bFrontEnemy(hit.transform.position) == false)
            {
                return;
            }

            // Any entry in the list ends the check, so a PvP swing lands on at most one opponent
            // until the list is cleared.
            if (hitedEnemys.Count > 0)
                return;

            if (hitedEnemys.Contains(hit.gameObject))
            {
                return;
            }
            else
            {
                
                hitedEnemys.Add(hit.gameObject);

                // A follow-blood effect is spawned at the origin; in this PvP path it gets no
                // DHSwing placement call.
                GameObject data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_FOLLOW_BLOOD),
                            new Vector3(0f, 0f, 0f), Quaternion.identity);

                data.SetActive(true);
                
                // The hit flash is raised 1 unit above the target's pivot.
                GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0, 1f, 0), Quaternion.identity);
                Llhit.SetActive(true);

                AttackDemage = DHCharacterInfo.AtkEnemy(PVPCharacterInfo.fPvPDef);

                if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    // Critical damage is the base damage plus fCriticalDamage percent of it. For
                    // example, AttackDemage 100 with fCriticalDamage 50 gives 100 + 100 × 50 × 0.01
                    // = 150.
                    float finalDamage = AttackDemage + (AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                    DHNotificationCenter.instance.PostNotification("OnCritical", finalDamage);
                    PlayerHitPvpPlayer(hit, finalDamage,9);
                }
                else
                {
                    PlayerHitPvpPlayer(hit, AttackDemage,10);
                }
            }
            
        }
    }

    /// <summary>
    /// Sends damage to a PvP opponent and posts a zoom event first. The debug_id argument only tags
    /// the call site.
    /// </summary>
    void PlayerHitPvpPlayer(Collider hit, float fAttackDemageByEnemy,int debug_id)
    {
        DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PLAYER_HIT_ENEMY);
        
        if (null == m_RootTransform)
        {
            // When no origin is set yet, the controller's current player becomes the attacker
            // transform sent to the opponent.
            m_RootTransform = m_DungeonController.Target_CurrentPlayer;
        }
        Debug.Log("PlayerHitPvpPlayer:");
        hit.GetComponent<PVPPlayerManager>().GetMessageFromPlayerToPvPPlayer(m_RootTransform, fAttackDemageByEnemy);
    }

    /// <summary>
    /// Starts a stun on the opponent; only the PvP shield-dash branch calls it.
    /// </summary>
    void OnPvpPlayerHitPlayerSTUN(Collider hit)
    {
        hit.GetComponent<PVPPlayerManager>().OnStunStart();
    }
    /// <summary>
    /// Dungeon swing hit, reached from the trigger callbacks and from OnFrontRightCollider. Enemies
    /// take damage and items tagged "Item" or "hitItem" get a flash and box handling.
    /// </summary>
    public override void OnCheckTriger(Collider hit = null, bool InOut = false)
    {
        if (m_bPlayAttakColider == false)
        {
            return;
        }

        if (hit.gameObject.CompareTag("enemy"))
        {

            if (m_bFrontEnemy(hit.transform.position) == false)
            {
                return;
            }

            // Example: during a COMBO, the fourth distinct enemy to touch the blade finds Count 3
            // ≥ 3 and is ignored. On other swings the sixth is ignored.
            if (m_Hand  == eHAND.COMBO)
            {
                inum = 3;
            }
            else
            {
                inum = 5;
            }
            if (hitedEnemys.Count >= inum)
                return;

            if (hitedEnemys.Contains(hit.gameObject))
            {
                return;
            }
            else
            {
                // Looked up before the list insert. A collider tagged "enemy" without EnemyAIBase
                // leaves enemy null, and the damage call below then throws.
                EnemyAIBase enemy = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
                hitedEnemys.Add(hit.gameObject);

                GameObject data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_FOLLOW_BLOOD),
                            new Vector3(0f, 0f, 0f), Quaternion.identity);

                data.SetActive(true);
                if(m_Hand  == eHAND.BACK_TO_FRONT_COMBO)
                    data.GetComponent<DHSwing>().SetPostion(m_RootTransform, hit.gameObject.transform, -2f, m_Hand);

                // A COMBO places the blood effect with offset -2 and also posts a zoom event;
                // every non-COMBO hand reaches the call with offset 2.
                if (m_Hand == eHAND.COMBO)
                {
                    data.GetComponent<DHSwing>().SetPostion(m_RootTransform, hit.gameObject.transform, -2f, m_Hand);
                    DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.ATTACK_HOR_RIGHT);
                }


                else
                    data.GetComponent<DHSwing>().SetPostion(m_RootTransform, hit.gameObject.transform, 2f, m_Hand);

                // Objects whose name contains "Spider" get the flash 0.25 above the pivot instead
                // of 1, presumably to suit a lower model.
                if(hit.name.Contains("Spider"))
                {
                GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0, 0.25f, 0), Quaternion.identity);
                Llhit.SetActive(true);                
                }
                else
                {
                GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0, 1, 0), Quaternion.identity);
                Llhit.SetActive(true);                
                }

                // Damage is computed from the enemy's own defence, so the same swing deals
                // different amounts to different enemies.
                AttackDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef);

                if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    float finalDamage = AttackDemage + (AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                    DHNotificationCenter.instance.PostNotification("OnCritical", finalDamage);
                    // Hand maps to hit type: BACK_TO_FRONT_COMBO gives eUSIG_COMBO2, COMBO gives
                    // eUSING_COMBO, and anything else gives eDEFAULT. The same mapping repeats in
                    // the non-critical branch.
                    if (m_Hand == eHAND.BACK_TO_FRONT_COMBO)
                        enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSIG_COMBO2, finalDamage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER); 
                    else if (m_Hand == eHAND.COMBO)
                        enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSING_COMBO, finalDamage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                    else
                        enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eDEFAULT, finalDamage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                }
                else
                {
                    if (m_Hand == eHAND.BACK_TO_FRONT_COMBO)
                        enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSIG_COMBO2, AttackDemage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                    else if (m_Hand == eHAND.COMBO)
                        enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSING_COMBO, AttackDemage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                    else
                        enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eDEFAULT, AttackDemage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                }
            }
        }
        else if (hit.gameObject.CompareTag("Item") || hit.gameObject.CompareTag("hitItem"))
        {
            // Item hits skip the front check, the hit list and the cap, so an item can flash on
            // every trigger callback while the swing is armed.
            GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0, 1, 0), Quaternion.identity);
            Llhit.SetActive(true);

            // Only items carrying DHOpenBoxBase go further; other tagged items just show the
            // flash.
            if (null != hit.GetComponent<DHOpenBoxBase>())
            {
                hit.GetComponent<DHOpenBoxBase>().MoveScene(true);
            }
        }
    }


    /// <summary>
    /// Applies one roll-attack hit; called for every collider in each sweep of OnRollSkillAttack.
    /// Damage is AttackDemage plus a skill amount from AtkEnemyBySkill, and there is no per-swing
    /// cap.
    /// </summary>
    void OnSkillRollAttak(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSING_ROLL_SKILL_ATTAK)
    {
        if (hit.gameObject.CompareTag("enemy"))
        {
            if (m_bFrontEnemy(hit.transform.position) == false)
            {
                return;
            }

            // The list persists across the roll's repeated sweeps, so each enemy is struck once
            // per roll.
            if (hitedEnemys.Contains(hit.gameObject))
                return;

            hitedEnemys.Add(hit.gameObject);

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
            {
                if (hit.name.Contains("Spider"))
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.2f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }
                else
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.5f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }



                // PvP roll damage uses the opponent's PvP defence. Unlike the swing path, no
                // OnCritical notification is posted.
                AttackDemage = DHCharacterInfo.AtkEnemy(PVPCharacterInfo.fPvPDef);
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);

                if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    // The critical bonus is added to the normal roll. With AttackDemage 100,
                    // SkillDemage 60 and 50% crit, a critical roll gives 210 and a normal roll 160.
                    PlayerHitPvpPlayer(hit, SkillDemage + AttackDemage + (AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f),1);
                }
                else
                {
                    PlayerHitPvpPlayer(hit, SkillDemage + AttackDemage,2);
                }
           
            }
            else
            {
                EnemyAIBase enemy = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));

                if (hit.name.Contains("Spider"))
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.2f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }
                else
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.5f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }

                AttackDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef);
                // Skill damage comes from the base hit and the hit type, then is added to it; the
                // inline comment above shows the sum.
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);

                if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    float finalDamage = AttackDemage + SkillDemage + (AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                    
                    enemy.OnEnemyGauge(m_RootTransform, Inhit_type, finalDamage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                    
                }
                else
                {
                    enemy.OnEnemyGauge(m_RootTransform, Inhit_type, SkillDemage + AttackDemage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                }
            }
        }
    }


    /// <summary>
    /// Shield-dash hit, called for each collider in OnShieldDash's single sweep. It has no front
    /// check, so targets behind the player are hit too. PvP targets are stunned after the damage.
    /// </summary>
    void OnSkillShieldDash(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_SHIED_STUN_SKILL)
    {
        if (hit.gameObject.CompareTag("enemy"))
        {
            // The list stops a target from being struck twice inside one dash; OnShieldDash clears
            // it 0.15 s later.
            if (hitedEnemys.Contains(hit.gameObject))
            {
                return;
            }
            else
            {
                hitedEnemys.Add(hit.gameObject);

                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
                {
                    if (hit.name.Contains("Spider"))
                    {
                        // In this PvP branch a "Spider" target's flash gets no vertical lift,
                        // unlike the 0.2 used in the other paths.
                        GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f, Quaternion.identity);
                        Llhit.SetActive(true);
                    }
                    else
                    {
                        GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.5f, 0), Quaternion.identity);
                        Llhit.SetActive(true);
                    }

                    AttackDemage = DHCharacterInfo.AtkEnemy(PVPCharacterInfo.fPvPDef);
                    SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);

                    if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                    {
                       
                        // Shield-dash critical damage is AttackDemage + SkillDemage + the critical
                        // bonus. With 100, 60 and 50%, that is 210.
                        float finalDemage = AttackDemage + SkillDemage + (AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                        DHNotificationCenter.instance.PostNotification("OnCritical", finalDemage);
                        PlayerHitPvpPlayer(hit, finalDemage,3);

                        

                        // The stun follows the damage call in both critical and normal branches.
                        OnPvpPlayerHitPlayerSTUN(hit);
                    }
                    else
                    {
                        PlayerHitPvpPlayer(hit, SkillDemage+AttackDemage,4);
                        OnPvpPlayerHitPlayerSTUN(hit);
                    }
                }
                else
                {
                    // The dungeon branch applies damage with hit type eUSE_SHIED_STUN_SKILL and
                    // makes no separate stun call.
                    EnemyAIBase enemy = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));


                    if (hit.name.Contains("Spider"))
                    {
                        GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.2f, 0), Quaternion.identity);
                        Llhit.SetActive(true);
                    }
                    else
                    {
                        GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.5f, 0), Quaternion.identity);
                        Llhit.SetActive(true);
                    }

                    AttackDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef);
                    SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);

                    if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                    {
                        float finalDamage = AttackDemage + SkillDemage + (AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                        DHNotificationCenter.instance.PostNotification("OnCritical", finalDamage);
                        enemy.OnEnemyGauge(m_RootTransform, Inhit_type, finalDamage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                    }
                    else
                    {
                        enemy.OnEnemyGauge(m_RootTransform, Inhit_type, SkillDemage + AttackDemage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                    }
                }

            }

        }
    }

    /// <summary>
    /// Land-tremor hit, called once per collider by OnCollider. It checks the front test but not
    /// the hit list, so an enemy inside several tremor waves is struck by each wave.
    /// </summary>
    public override void OnLandTremorTriger(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
    {
        if (hit.gameObject.CompareTag("enemy"))
        {
            if (m_bFrontEnemy(hit.transform.position) == false)
            {
                return;
            }




            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
            {

                if (hit.name.Contains("Spider"))
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.2f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }
                else
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.5f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }
                

                // PvP tremor damage: a base hit against PvP defence plus the tremor skill amount,
                // with the critical bonus added when it applies.
                AttackDemage = DHCharacterInfo.AtkEnemy(PVPCharacterInfo.fPvPDef);
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);

                if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    float finalDamage = AttackDemage + SkillDemage + (AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                    DHNotificationCenter.instance.PostNotification("OnCritical", finalDamage);
                    PlayerHitPvpPlayer(hit, finalDamage,5);
                }
                else
                {
                    PlayerHitPvpPlayer(hit, AttackDemage + SkillDemage,6);
                }

            }
            else
            {
                EnemyAIBase enemy = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));

                if (hit.name.Contains("Spider"))
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.2f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }
                else
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.5f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }
                

                // Dungeon tremor damage is computed the same way, using the enemy's defence
                // instead.
                AttackDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef);
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);

                if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    float finalDamage = AttackDemage + SkillDemage + (AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                    DHNotificationCenter.instance.PostNotification("OnCritical", finalDamage);
                    enemy.OnEnemyGauge(m_RootTransform, Inhit_type, finalDamage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                }
                else
                {
                    enemy.OnEnemyGauge(m_RootTransform, Inhit_type, AttackDemage + SkillDemage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                }
            }

        }



    }


    /// <summary>
    /// Whirlwind hit, called per collider on each sweep of IESkillWhirlWind. It has no front check
    /// and no hit list, so an enemy still in range is struck again on every sweep.
    /// </summary>
    void OnSkillTrigerWhirlWind(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSING_WHIRL_WIND_SKILL)
    {

        if (hit.gameObject.CompareTag("enemy"))
        {
            // A fresh critical roll for each enemy hit; this replaces the shared flag that other
            // paths read.
            SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
                      
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
            {
                if (hit.name.Contains("Spider"))
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.2f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }
                else
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.5f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }

               
                AttackDemage = DHCharacterInfo.AtkEnemy(PVPCharacterInfo.fPvPDef);
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);

                if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    float finalDamge = AttackDemage + SkillDemage + (AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                    DHNotificationCenter.instance.PostNotification("OnCritical", finalDamge);
                    PlayerHitPvpPlayer(hit, finalDamge,7);
                }
                else
                {
                    PlayerHitPvpPlayer(hit, AttackDemage + SkillDemage,8);
                }


            }
            else
            {
                // Uses the generic GetComponent here; the component it finds is the same as with
                // the typeof lookup in the other paths.
                EnemyAIBase enemy = hit.gameObject.GetComponent<EnemyAIBase>();
                
                if (hit.name.Contains("Spider"))
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.2f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }
                else
                {
                    GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.5f, 0), Quaternion.identity);
                    Llhit.SetActive(true);
                }
                

                AttackDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef);
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(AttackDemage, Inhit_type);

                if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    float finalDamage = AttackDemage + SkillDemage + (AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                    DHNotificationCenter.instance.PostNotification("OnCritical", finalDamage);
                    enemy.OnEnemyGauge(m_RootTransform, Inhit_type, finalDamage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                }
                else
                {
                    
                    enemy.OnEnemyGauge(m_RootTransform, Inhit_type, AttackDemage + SkillDemage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
                }
            }
        }


    }



    /// <summary>
    /// Shield-dash area hit: one sphere sweep around the player, then a reset. The radius grows
    /// with the stored level of "act_skill_3".
    /// </summary>
    IEnumerator OnShieldDash()
    {
        float radius = 1.5f;
        float fswingtime = 0.5f;
        float fStartTimeMg = Time.time + fswingtime;

        if (null == m_RootTransform)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("Player").transform;
        }

        ObscuredInt skill3 = ObscuredPrefs.GetInt("act_skill_3");
        // Level to radius: 1 gives 2, 2 gives 2.8, 3 gives 3.2, 4 gives 3.6, 5 gives 4. Any other
        // value keeps 1.5. Example: level 3 strikes every collider within 3.2 units of the player.
        switch ((int)skill3)
        {
            case 1:
                radius = 2f;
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
                radius = 4f;
                break;
            default:
                break;
        }
        // The sphere is centred on the player, not pushed forward, so the dash reaches all
        // directions.
        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position, radius);
        foreach (Collider hit in colliders)
        {
            if (!hit)
                continue;

            if (fswingtime < 0f)
                continue;


            OnSkillShieldDash(hit, HIT_TYPE.eUSE_SHIED_STUN_SKILL);
        }

        if ((Time.time - fStartTimeMg) > 0)
        {
            isWorking = false;
        }

        // The 0.15 s pause keeps the hit list filled long enough to block duplicate dash hits
        // before HitedEnemyCountZero clears it and disarms the swing.
        yield return new WaitForSeconds(0.15f);

        HitedEnemyCountZero();

        yield return new WaitForEndOfFrame();
    }


    /// <summary>
    /// Roll attack: repeated forward sphere sweeps for about half a second, then a reset.
    /// </summary>
    IEnumerator OnRollSkillAttack()
    {
        float radius = 1.5f;
        float fswingtime = 0.5f;
        float fStartTimeMg = Time.time + fswingtime;
        // This local shadows the field isWorking; the loop below uses the local only, so the field
        // is left unchanged.
        bool isWorking = true;

        if (null == m_RootTransform)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("Player").transform;
        }
        float Ratio = 0.5f;

        

        ObscuredInt skill3 = ObscuredPrefs.GetInt("act_skill_4");
        // Level to forward offset of the sweep centre: 3 gives 0.5, 4 gives 0.8, 5 gives 1.2.
        // Lower or unknown levels keep 0.5.
        switch ((int)skill3)
        {
            case 3:
                Ratio = 0.5f;
                break;
            case 4:
                Ratio = 0.8f;
                break;
            case 5:
                Ratio = 1.2f;
                break;
            default:
                break;
        }

        // The roll effect appears only from level 3; it is parented to the player 1 unit up so it
        // moves with the roll.
        if ((int)skill3 >= 3)
        {
            GameObject data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ROLL_ATTACK_SKILL),
                                   Vector3.zero, Quaternion.identity);
            data.SetActive(true);
            data.transform.parent = m_RootTransform;
            data.transform.localPosition = new Vector3(0f, 1f, 0f);
        }

        // Trace with start time T: sweeps at T, T+0.15, T+0.30, T+0.45 and T+0.60. At T+0.60 the
        // elapsed time passes T+0.5, so the loop ends after that wait. Frame timing can shift the
        // count by one.
        while (isWorking)
        {

            // The centre is the player's position plus forward × Ratio, so higher levels reach
            // further ahead.
            Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position + (m_RootTransform.forward * Ratio), radius);
            
            foreach (Collider hit in colliders)
            {

                if (!hit)
                    continue;
                
                if (fswingtime < 0f)
                    continue;
                
                OnSkillRollAttak(hit, HIT_TYPE.eUSING_ROLL_SKILL_ATTAK);
            }
            
            if ((Time.time - fStartTimeMg) > 0)
            {
                isWorking = false;
            }
            
            yield return new WaitForSeconds(0.15f);

        }



        // Clears the hits collected over the whole roll and disarms the swing collider.
        HitedEnemyCountZero();

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Jump attack: sphere sweeps through OnCollider, which applies tremor-type damage, each
    /// followed by a ground-bounce effect and a 0.15 s wait.
    /// </summary>
    IEnumerator OnJumpAttackSkill()
    {
        if (null == m_RootTransform)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("Player").transform;
        }
        float Ratio = 0.5f;
        float rnd = 0f;
        float m_ratio = 1f;

        // The stored level key is per player, built from "act_skill6_" and the current player
        // index.
        ObscuredInt SkillLv = (ObscuredInt)ObscuredPrefs.GetInt("act_skill6_" + (int)DHGlobal.g_CurrentPlayerIndex);
        if((int)SkillLv <= 0)
        {
            SkillLv = 1;
        }

        SkillLv = 1;

        // With level 1 there is one sweep centred 0.5 ahead of the player with radius 1, and the
        // bounce effect is placed one forward unit from the player's local position.
        if ((int)SkillLv == 1)
        {
            rnd = 1f;
            OnCollider(Ratio, rnd);

            GameObject data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                                        m_RootTransform.localPosition + m_RootTransform.forward, Quaternion.identity);
            data.SetActive(true);
            yield return new WaitForSeconds(0.15f);

            // Unlike the roll and tremor coroutines, this clears the field isWorking itself.
            isWorking = false;
        }
        else
        if ((int)SkillLv >= 2 && (int)SkillLv <= 3)
        {

            Ratio += 0.5f;
            rnd = 1f;

            OnCollider(Ratio, rnd);

            GameObject data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                    m_RootTransform.localPosition + m_RootTransform.forward, Quaternion.identity);
            data.SetActive(true);
            yield return new WaitForSeconds(0.15f);

            Ratio += 0.5f;

            rnd += 1.5f;

            OnCollider(Ratio, rnd);

            GameObject data2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                    m_RootTransform.localPosition + m_RootTransform.forward, Quaternion.identity);
            data2.SetActive(true);
            yield return new WaitForSeconds(0.15f);

            isWorking = false;
        }
        else
        {

            Ratio += 0.5f;
            rnd = 1f;

            OnCollider(Ratio, rnd);

            GameObject data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                    m_RootTransform.localPosition * m_ratio * rnd, Quaternion.identity);
            data.SetActive(true);
            yield return new WaitForSeconds(0.15f);

            Ratio += 0.5f;

            rnd += 1.5f;

            OnCollider(Ratio, rnd);

            GameObject data2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                    m_RootTransform.localPosition * m_ratio * rnd, Quaternion.identity);
            data2.SetActive(true);
            yield return new WaitForSeconds(0.15f);

            Ratio += 0.5f;

            rnd += 1.5f;

            OnCollider(Ratio, rnd);

            GameObject data3 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                    m_RootTransform.localPosition * m_ratio * rnd, Quaternion.identity);
            data3.SetActive(true);
            yield return new WaitForSeconds(0.15f);

            isWorking = false;
        }




    }

    /// <summary>
    /// Land tremor: one to three expanding forward sweeps chosen by the "act_skill_1" level, each
    /// paired with a ground-bounce effect further ahead.
    /// </summary>
    IEnumerator OnLandTremor()
    {
        bool isWorking = true;
        if (null == m_RootTransform)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("Player").transform;
        }
        float Ratio = 0.5f;
        float rnd = 0f;
        float m_ratio = 1f;

        ObscuredInt SkillLv = ObscuredPrefs.GetInt("act_skill_1");

        // Each branch sets the local flag false at its end, so the loop body runs once per call.
        while (isWorking)
        {
            // Level 1: one sweep centred 0.5 ahead with radius 3, and the effect 3 forward units
            // out.
            if ((int)SkillLv == 1)
            {
                rnd += 3f;
                OnCollider(Ratio, rnd);

                GameObject data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                    m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio) * rnd, Quaternion.identity);
                data.SetActive(true);
                yield return new WaitForSeconds(0.15f);

                isWorking = false;
            }
            else
            if ((int)SkillLv >= 2 && (int)SkillLv <= 3)
            {

                Ratio += 0.5f;
                rnd += 3f;

                OnCollider(Ratio, rnd);

                GameObject data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                        m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio) * rnd, Quaternion.identity);
                data.SetActive(true);
                yield return new WaitForSeconds(0.15f);

                Ratio += 0.5f;

                rnd += 1.5f;

                OnCollider(Ratio, rnd);

                GameObject data2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                        m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio) * rnd, Quaternion.identity);
                data2.SetActive(true);
                yield return new WaitForSeconds(0.15f);

                isWorking = false;
            }
            else
            {

                Ratio += 0.5f;
                rnd += 3f;

                OnCollider(Ratio, rnd);

                GameObject data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                        m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio) * rnd, Quaternion.identity);
                data.SetActive(true);
                yield return new WaitForSeconds(0.15f);

                Ratio += 0.5f;

                rnd += 1.5f;

                OnCollider(Ratio, rnd);

                GameObject data2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                        m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio) * rnd, Quaternion.identity);
                data2.SetActive(true);
                yield return new WaitForSeconds(0.15f);

                Ratio += 0.5f;

                rnd += 1.5f;

                OnCollider(Ratio, rnd);

                GameObject data3 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE),
                                        m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio) * rnd, Quaternion.identity);
                data3.SetActive(true);
                yield return new WaitForSeconds(0.15f);

                isWorking = false;
            }
        }
    }
    /// <summary>
    /// The plain right-hand swing as a sphere test: centre Ratio units ahead, given radius. Called
    /// with 0.3 and 0.8.
    /// </summary>
    void OnFrontRightCollider(float Ratio, float radius)
    {

        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position + (m_RootTransform.forward * Ratio), radius);

        foreach (Collider hit in colliders)
        {
            if (!hit)
                continue;

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
            {
                // Forces the attack switch on so the checks below do not return early. It stays on
                // after this call until a reset clears it.
                m_bPlayAttakColider = true;
                OnCheckPVPTriger(hit, m_bPlayAttakColider);
            }
            else
            {
                m_bPlayAttakColider = true;
                OnCheckTriger(hit, m_bPlayAttakColider);
            }

        }

    }

    /// <summary>
    /// Sphere test whose every overlap goes to the tremor handler. Both the tremor and the
    /// jump-attack coroutines use it, so their hits share tremor damage rules.
    /// </summary>
    void OnCollider(float Ratio, float radius)
    {

        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position + (m_RootTransform.forward * Ratio), radius);

        foreach (Collider hit in colliders)
        {
            if (!hit)
                continue;

            OnLandTremorTriger(hit, HIT_TYPE.eUSE_TREMOR_SKILL);

        }
    }

    /// <summary>
    /// Only the level argument affects the result; the weapon type is ignored.
    /// </summary>
    public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
    {
        AttackDemage = SingltonBase<DHGlobal>.Instance.GetWeaponePower(InWeaponeLevel);
    }

    /// <summary>
    /// Handles the "OnSwingFinish" message. The payload must be a boxed bool, or the cast throws
    /// InvalidCastException; true selects the combo whoosh and false the plain one.
    /// </summary>
    private void OnSwingFinish(object n)
    {
        GameObject _data = (GameObject)Instantiate(
            DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_PLAYER_SWING_DUST),
                m_RootTransform.position + new Vector3(0, 0.3f, 0), Quaternion.identity);

        _data.SetActive(true);

        bool data = (bool)n;
        // The sound must come before the reset: SwingSound plays only when no enemy was hit, and
        // after clearing the list it would always play.
        SwingSound(data);
        HittedCountReset(2000);
    }

    /// <summary>
    /// Whoosh only for a miss; a swing that struck something plays no swing sound here.
    /// </summary>
    void SwingSound(bool nbool)
    {
        if (hitedEnemys.Count <= 0)
        {
            if (nbool == false)
            {
                OnEventSound(this.gameObject, eID.ATTACK_HOR_RIGHT);
            }
            else
            {
                OnEventSound(this.gameObject, eID.ATTACK_BACK_TO_FRONT_COMBO);
            }
        }
    }

    /// <summary>
    /// Ends a swing: disarms the collider switch, drops the "sword" tag and empties the hit list so
    /// the next attack can strike the same targets again.
    /// </summary>
    public void HitedEnemyCountZero()
    {
        m_bPlayAttakColider = false;

        if (m_bPlayAttakColider == false)
        {
            this.gameObject.tag = "Untagged";
        }
        HittedCountReset(1000);
    }

    /// <summary>
    /// Clears the hit list; the integer argument has no effect on the result.
    /// </summary>
    void HittedCountReset(int i)
    {
        if (0 < hitedEnemys.Count)
        {
            hitedEnemys.Clear();
        }
    }

    /// <summary>
    /// Central dispatcher for "OnSKillWorking". The payload is unboxed as int before the eID
    /// conversion, so posters must send an int-compatible boxed value.
    /// </summary>
    private void OnSKillWorking(object obj)
    {
        eID eName = (eID)(int)obj;

        // The hit-count reset runs before the permission test, so it takes effect even when no
        // action follows.
        if (eName == eID.RESET_ENEMY_HIT_COUNT)
        {
            HitedEnemyCountZero();
        }

        // Listed ids grant their own permission. Others, such as ATTACK_SECOND_SKILL and
        // ATTACK_SD_DASH_SKILL, act only if OnKnife(true) or an earlier event left isWorking set.
        switch (eName)
        {
            case eID.ATTACK_HOR_RIGHT:
            case eID.ATTACK_WHIRL_WIND:
            case eID.ATTACK_WHIRL_WIND_END:
            case eID.SHIELD_DEFENCE:
            case eID.FX_ROLL_ATTACK_SKILL:
            case eID.RESET_SWORD_COLLIDER:
            case eID.SKILL_6_JUMPATTACK:
            case eID.SCALE_OUT:
                {
                    isWorking = true;
                }
                break;
        }



        if (isWorking == false)
        {
            return;
        }
        // Consumed here, so a second unlisted event needs a new permission.
        isWorking = false;

        if (eName == eID.ATTACK_HOR_RIGHT)
        {
            OnFrontRightCollider(0.3f, 0.8f);
        }
        else
        if (eName == eID.ATTACK_SECOND_SKILL)
        {
            // Coroutines started by name are found through reflection on this component, so
            // renaming the methods silently stops these starts.
            StartCoroutine("OnLandTremor");
        }
        else
        if (eName == eID.ATTACK_SD_DASH_SKILL)
        {
            OnFXShieldDash();
            FXShiledCross();
            StartCoroutine("OnShieldDash");
        }
        else
        if (eName == eID.SHIELD_DEFENCE)
        {
            OnFXShieldDash();
        }
        else
        if (eName == eID.ATTACK_WHIRL_WIND)
        {
            m_bWhirlWind = true;
            // The whirlwind loops until ATTACK_WHIRL_WIND_END clears m_bWhirlWind; a second start
            // event before then runs a second loop alongside the first.
            StartCoroutine(IESkillWhirlWind(eName));
        }
        else
        if (eName == eID.ATTACK_WHIRL_WIND_END)
        {
            m_bWhirlWind = false;
        }
        else
        if (eName == eID.FX_ROLL_ATTACK_SKILL)
        {
            StartCoroutine("OnRollSkillAttack");
        }
        else
        if (eName == eID.SCALE_OUT)
        {
            StartCoroutine("IEScaleOut");
        }
        else
        if (eName == eID.RESET_SWORD_COLLIDER)
        {
            // Clears the shared critical flag and disarms the swing, resetting the hand to RIGHT.
            SingltonBase<DHGlobal>.Instance.bCritial = false;
            SetSwordState(false, eHAND.RIGHT);
        }
        else
        if (eName == eID.SKILL_6_JUMPATTACK)
        {
            StartCoroutine("OnJumpAttackSkill");
        }
    }

    /// <summary>
    /// Waits one frame, then pushes back every enemy within 5 units of the player through
    /// OnMoveBack.
    /// </summary>
    IEnumerator IEScaleOut()
    {
        yield return new WaitForEndOfFrame();

        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position, 5.0f);

        foreach (Collider hit in colliders)
        {
            if (!hit)
                continue;

            OnMoveBack(hit, HIT_TYPE.eUSING_SCALE_OUT);
        }
    }

    /// <summary>
    /// Scale-out push: each enemy once per list lifetime, with the hit type eUSING_SCALE_OUT.
    /// </summary>
    void OnMoveBack(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSING_SCALE_OUT)
    {
        if (hit.gameObject.CompareTag("enemy"))
        {
            if (hitedEnemys.Contains(hit.gameObject))
            {
                return;
            }
            hitedEnemys.Add(hit.gameObject);

            EnemyAIBase enemy = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));


            if (hit.name.Contains("Spider"))
            {
                GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.2f, 0), Quaternion.identity);
                Llhit.SetActive(true);
            }
            else
            {
                GameObject Llhit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0, 0.5f, 0), Quaternion.identity);
                Llhit.SetActive(true);
            }

            // Deals 15% of the normal hit. Example: a base hit of 200 becomes 30.
            AttackDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef) * 0.15f;

            // The assignment inside the argument clears the shared critical flag and passes false,
            // so these hits are never reported as critical.
            enemy.OnEnemyGauge(m_RootTransform, Inhit_type, AttackDemage, SingltonBase<DHGlobal>.Instance.bCritial = false, eLOOKTARGET.PLYAER);
        }
    }
    /// <summary>
    /// Spawns the dash cross effect at the player's position, not attached to the player.
    /// </summary>
    void FXShiledCross()
    {
        Debug.Log("=============FXShiledCross=============");
        GameObject _data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_SD_DASH_CROSS),
                           m_RootTransform.position, Quaternion.identity);
        _data.SetActive(true);
    }

    /// <summary>
    /// Spawns the dash effect and attaches it to the shield's parent with zero local position and
    /// rotation, so it follows the shield's holder.
    /// </summary>
    void OnFXShieldDash()
    {
        Debug.Log("=============OnFXShieldDash=============");
        GameObject _data = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_SD_DASH),
                   Vector3.zero, Quaternion.identity);

        _data.transform.parent = m_Shield.parent;
        _data.transform.localPosition = Vector3.zero;
        _data.transform.localRotation = Quaternion.identity;
        _data.SetActive(true);
    }

    /// <summary>
    /// Handles "OnRightHandCollider" by enabling or disabling this object's BoxCollider. The
    /// payload must be a boxed bool, and the object must carry a BoxCollider.
    /// </summary>
    void OnRightHandCollider(object obj)
    {
        bool re = (bool)obj;
        GetComponent<BoxCollider>().enabled = re;
    }
    //================================================Skill====================================================
    IEnumerator IESkillWhirlWind(eID InEID)
    {
        // Whirlwind: sweeps of radius 1.1 around the player, 0.25 s apart, for as long as
        // m_bWhirlWind stays true.
        float radius = 1.1f;

        while (m_bWhirlWind)
        {
            Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position, radius);
            foreach (Collider hit in colliders)
            {
                if (!hit)
                    continue;

                OnSkillTrigerWhirlWind(hit, HIT_TYPE.eUSING_WHIRL_WIND_SKILL);

                // Waits a frame after each collider, so a sweep over n colliders spreads across n
                // frames before the 0.25 s pause. A whirlwind end during a sweep takes effect only
                // after the sweep finishes.
                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForSeconds(0.25f);
        }

        // Clears the list when the whirlwind ends, although the whirlwind handler itself never
        // adds to it.
        HittedCountReset(3000);
        yield return new WaitForEndOfFrame();
    }

}
