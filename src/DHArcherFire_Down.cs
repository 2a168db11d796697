/*
 * Drives an arrow that drops from height 9, applies one hit and then destroys itself. OnInitialize
 * adds a kinematic rigidbody, caches the pool manager, player controller and sound handler from
 * DungeonManager, and starts OnTime. OnTime moves the arrow downward for at most one second, plays
 * a sound once it passes below y 0, waits one more second and destroys it. Each trigger callback
 * sends the collider to the PVP or dungeon hit check, chosen by game mode. The m_bOnceTime flag
 * lets a damaging hit through only once, and SetPvpMode picks the tag to hit and whose stats
 * produce the damage.
 */
using DungeonDLL;
using System;
using System.Collections;
using UnityEngine;

public class DHArcherFire_Down : DHSwordBase
{
    private Transform m_trans;

    public float speed_Arrow = 10f;

    private Vector3 ArcherDirection;

    public string strTag = "enemy";

    private bool m_bOnceTime;

    public bool bIamPvpAI;

    private float Drivespeed = 1.5f;

    public override void OnInitialize()
    {
        // Unity raises trigger events only when one of the colliders has a rigidbody. Making it
        // kinematic with no gravity lets the arrow be moved by setting its position without
        // physics pushing it.
        base.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        base.gameObject.GetComponent<Rigidbody>().useGravity = false;
        this.m_GameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;
        if (DHUIScene.DungeonManager != null)
        {
            this.m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        if (DHUIScene.DungeonManager != null)
        {
            this.m_DungeonController = (DHDungeonController)DHUIScene.DungeonManager.m_PlayerController;
            // OnExit removes this same handler; C# delegate removal matches on target and method,
            // so a newly built delegate removes it.
            base.OnEventSound += new DHSwordBase.eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        }
        this.m_trans = base.transform;
        // The arrow starts at y 9 and moves along its local down axis. Unrotated at speed 10, it
        // drops 10 units inside the one-second window and crosses y 0 after about 0.9 seconds.
        this.m_trans.position = new Vector3(this.m_trans.position.x, 9f, this.m_trans.position.z);
        base.StartCoroutine("OnTime");
    }

    public override void OnExit()
    {
        if (DHUIScene.DungeonManager != null)
        {
            base.OnEventSound -= new DHSwordBase.eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        }
    }

    public void SetSpeed(float Inflot)
    {
        this.Drivespeed = Inflot;
    }

    public void SetDemage(float InFromMainDemage)
    {
        this.AttackDemage = InFromMainDemage;
    }

    public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
    {
    }

    private IEnumerator OnTime()
    {
        float fTime = Time.time + 1f;
        while (fTime - Time.time > 0f)
        {
            this.m_trans.position += -this.m_trans.up * Time.deltaTime * this.speed_Arrow;
            // Passing below ground ends the flight early and plays the ground sound once.
            if (this.m_trans.position.y < 0f)
            {
                this.OnTouchGroundSnd();
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        // After either ending, the arrow stays one more second before it is destroyed, unless a
        // hit has destroyed it earlier.
        yield return new WaitForSeconds(1f);
        UnityEngine.Object.Destroy(base.gameObject);
    }

    private void OnTouchGroundSnd()
    {
        this.OnEventSound(base.gameObject, eID.SND_BOW_RELEASE);
    }

    public void SetPvpMode(bool IamPvpAI)
    {
        this.bIamPvpAI = IamPvpAI;
        Debug.Log("bIamPvpAI>>>>>>>>>>>>>>>" + this.bIamPvpAI);
        // Targets are matched with a substring test on the tag, so a PVP AI arrow hits any tag
        // containing "Player" and other arrows hit any tag containing "enemy".
        if (this.bIamPvpAI)
        {
            this.strTag = "Player";
        }
        else
        {
            this.strTag = "enemy";
        }
    }

    protected override void OnTriggerEnter(Collider other)
    {
        // The mode is read again on every callback rather than taken from the cached m_GameMode.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            this.OnCheckPVPTriger(other, false);
        }
        else
        {
            this.OnCheckTriger(other, false);
        }
    }

    protected override void OnTriggerStay(Collider other)
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            this.OnCheckPVPTriger(other, false);
        }
        else
        {
            this.OnCheckTriger(other, false);
        }
    }

    protected override void OnTriggerExit(Collider other)
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            this.OnCheckPVPTriger(other, false);
        }
        else
        {
            this.OnCheckTriger(other, false);
        }
    }

    protected override void OnCheckPVPTriger(Collider hit = null, bool InOut = false)
    {
        // Enter, Stay and Exit can all fire before the deferred Destroy takes effect, so the flag
        // keeps the hit from applying more than once.
        if (hit.gameObject.tag.Contains(this.strTag) && !this.m_bOnceTime)
        {
            this.m_bOnceTime = true;
            DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(base.gameObject, eID.PLAYER_HITED_BY_ENEMY);
            DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);
            Debug.Log(string.Concat(new object[]
            {
                "bIamPvpAI>>>>xxxxxx>>>>>>>>",
                this.bIamPvpAI,
                "hit:",
                hit,
                "strTag:",
                this.strTag
            }));
            if (this.bIamPvpAI)
            {
                // An AI arrow takes its base damage from the PVP attacker's stats against the
                // warrior's or the other player's defense, chosen by the current player index.
                if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                {
                    this.AttackDemage = PVPCharacterInfo.AtkEnemy(DHCharacterInfo.fDef);
                }
                else
                {
                    this.AttackDemage = PVPCharacterInfo.AtkEnemy(DHTheOtherPlayersInfo.fDef);
                }
                if (PVPCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    // Critical damage adds a percentage; for example, base 100 with
                    // fCriticalDamage 50 gives 100 + 100 * 50 * 0.01 = 150.
                    float fFinalAtk = this.AttackDemage + this.AttackDemage * PVPCharacterInfo.fCriticalDamage * 0.01f;
                    DHNotificationCenter.instance.PostNotification("OnCritical", fFinalAtk);
                    this.OnPvpPlayerHitPlayer(hit, fFinalAtk);
                }
                else
                {
                    this.OnPvpPlayerHitPlayer(hit, this.AttackDemage);
                }
            }
            else
            {
                // The blood effect is created at the world origin.
                GameObject BloodEff = (GameObject)UnityEngine.Object.Instantiate(this.m_DHDungeonPoolManager.GetObjectList(eID.FX_FOLLOW_BLOOD), new Vector3(0f, 0f, 0f), Quaternion.identity);
                BloodEff.SetActive(true);
                this.AttackDemage = DHCharacterInfo.AtkEnemy(PVPCharacterInfo.fPvPDef);
                if (DHCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial)
                {
                    float fFinalAtk2 = this.AttackDemage + this.AttackDemage * DHCharacterInfo.fCriticalDamage * 0.01f;
                    DHNotificationCenter.instance.PostNotification("OnCritical", fFinalAtk2);
                    this.PlayerHitPvpPlayer(hit, fFinalAtk2, 9);
                }
                else
                {
                    this.PlayerHitPvpPlayer(hit, this.AttackDemage, 10);
                }
            }
            // The hit effect appears just in front of the target and 0.5 units up. It is parented
            // to the arrow's parent, not the arrow, so it survives the Destroy that follows.
            GameObject ArrowEff = (GameObject)UnityEngine.Object.Instantiate(this.m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
            ArrowEff.SetActive(true);
            ArrowEff.transform.parent = base.gameObject.transform.parent;
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    private void OnPvpPlayerHitPlayer(Collider hit, float fAttackDemageByEnemy)
    {
        Debug.Log("OnPvpPlayerHitPlayer");
        if (this.m_RootTransform == null)
        {
            // When no attacker transform is set, the first object tagged "enemy" is used as the
            // source passed to the player.
            this.m_RootTransform = GameObject.FindGameObjectWithTag("enemy").transform;
        }
        if (this.m_RootTransform != null)
        {
            Debug.Log(string.Concat(new string[]
            {
                "hit>>>>>>>>",
                hit.name,
                "m_RootTransform:",
                this.m_RootTransform.name
            }));
            hit.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(this.m_RootTransform, fAttackDemageByEnemy);
        }
    }

    private void PlayerHitPvpPlayer(Collider hit, float fAttackDemageByEnemy, int debug_id)
    {
        Debug.Log("PlayerHitPvpPlayer");
        DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PLAYER_HIT_ENEMY);
        if (this.m_RootTransform == null)
        {
            // When no attacker transform is set, the controller's current player target is used.
            this.m_RootTransform = this.m_DungeonController.Target_CurrentPlayer;
        }
        hit.GetComponent<PVPPlayerManager>().GetMessageFromPlayerToPvPPlayer(this.m_RootTransform, fAttackDemageByEnemy);
    }

    public override void OnCheckTriger(Collider hit = null, bool InOut = false)
    {
        // In dungeon mode only tags containing "enemy" take damage, and the collider must carry an
        // EnemyAIBase component.
        if (hit.gameObject.tag.Contains("enemy") && !this.m_bOnceTime)
        {
            this.m_bOnceTime = true;
            DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(base.gameObject, eID.PLAYER_HITED_BY_ENEMY);
            DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);
            EnemyAIBase enemyAIBase = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
            this.AttackDemage = DHTheOtherPlayersInfo.AtkEnemy(enemyAIBase.fEnemyDef);
            // Skill damage is derived from the attack damage, and the enemy receives the sum of
            // the two.
            this.SkillDemage = DHTheOtherPlayersInfo.AtkEnemyBySkill(this.AttackDemage, HIT_TYPE.eUSING_BASE_ARROW);
            this.m_RootTransform = DHUIScene.DungeonManager.m_SelectedPlayer.transform;
            enemyAIBase.OnEnemyGauge(this.m_RootTransform, HIT_TYPE.eUSING_BASE_ARROW, this.SkillDemage + this.AttackDemage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLYAER);
            GameObject ArrowEff = null;
            // Colliders whose name contains "Spider" get the effect 0.2 units up instead of 0.5.
            if (hit.name.Contains("Spider"))
            {
                ArrowEff = (GameObject)UnityEngine.Object.Instantiate(this.m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0f, 0.2f, 0f), Quaternion.identity);
            }
            else
            {
                ArrowEff = (GameObject)UnityEngine.Object.Instantiate(this.m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
            }
            ArrowEff.SetActive(true);
            ArrowEff.transform.parent = base.gameObject.transform.parent;
            UnityEngine.Object.Destroy(base.gameObject);
        }
        else if (hit.gameObject.CompareTag("Item") || hit.gameObject.CompareTag("hitItem"))
        {
            if (this.m_bOnceTime)
            {
                return;
            }
            this.m_bOnceTime = true;
            GameObject ArrowEff = (GameObject)UnityEngine.Object.Instantiate(this.m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0f, 1f, 0f), Quaternion.identity);
            ArrowEff.SetActive(true);
            if (hit.GetComponent<DHOpenBoxBase>() != null)
            {
                hit.GetComponent<DHOpenBoxBase>().MoveScene(true);
            }
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    public void CloneArcherTrasform(Transform InenemyTran)
    {
        // The transform is cached here too, in case this runs before OnInitialize.
        if (this.m_trans == null)
        {
            this.m_trans = base.transform;
        }
        this.m_RootTransform = InenemyTran;
    }
}
