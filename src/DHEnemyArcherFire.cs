/*
 * Implements an enemy arrow. OnInitialize adds a kinematic, gravity-free Rigidbody and starts a
 * coroutine that moves the arrow along ArcherDirection for three seconds and then destroys it.
 * SetDirection, which the firing script calls after spawning, aims it and records the shooter;
 * SetDemage sets its damage. On a trigger with a "Player"-tagged collider, it notifies the player
 * controller and damages a pet, the player or a player AI. It then spawns a hit effect and
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHEnemyArcherFire : DHSwordBase
{

    Transform m_trans;
    Vector3 ArcherDirection;
    Transform m_EnemyTran;

    float Drivespeed = 1.5f;

    public override void OnInitialize()
    {
        // Unity sends trigger events only when a Rigidbody is involved. Making it kinematic leaves
        // all movement to the coroutine.
        gameObject.AddComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<Rigidbody>().useGravity = false;

        m_GameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;
        m_trans = transform;

        StartCoroutine("OnTime");
    }

    public void SetSpeed(float Inflot)
    {
        Drivespeed = Inflot;
    }

    public override void OnExit()
    {

    }
    /// <summary>
    /// 무기 데미지를 받자!
    /// </summary>
    /// <param name="InFromMainDemage"></param>
    public void SetDemage(float InFromMainDemage)
    {
        AttackDemage = InFromMainDemage;

    }

    public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
    {


    }

    IEnumerator OnTime()
    {
        float m_fTime;
        m_fTime = Time.time + 3.0f;
        // ArcherDirection is not normalized, so speed grows with the distance at aim time; for
        // example, a target 6 units away gives 6 * 1.5 = 9 units per second.
        while (m_fTime - Time.time > 0.0f)
        {
            m_trans.position += ArcherDirection * Drivespeed * Time.deltaTime;
            // Turns the arrow's forward axis toward its direction of travel each frame.
            m_trans.rotation = Quaternion.FromToRotation(Vector3.forward, ArcherDirection);
            yield return new WaitForEndOfFrame();
        }
        Destroy(gameObject);
    }

    public override void OnCheckTriger(Collider hit = null, bool InOut = false)
    {
        // Contains matches any tag that includes "Player", not only the exact tag.
        if (hit.gameObject.tag.Contains("Player"))
        {
            DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
            DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);
            // Only the first matching component takes damage, checked in order: pet, then player
            // manager, then player AI.
            if (hit.gameObject.GetComponent<PetAIBase>() != null)
            {
                // Pets receive damage through a notification, with the value cut down to an int;
                // for example, 7.9 becomes 7.
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHited", (int)AttackDemage);
            }
            else if (hit.gameObject.GetComponent<DHPlayerManager>() != null)
            {
                // m_EnemyTran is the shooter recorded in SetDirection, passed on as the damage
                // source.
                hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(m_EnemyTran, AttackDemage);
            }
            else if (hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
            {
                hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(AttackDemage, false);
            }
            GameObject m_GetHit_FXs = (GameObject)(Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT),
               m_trans.position + new Vector3(0, 0.75f, 0),
               Quaternion.identity));
            m_GetHit_FXs.SetActive(true);
            // The effect is parented to the arrow's parent, so destroying the arrow right after
            // leaves it in place.
            m_GetHit_FXs.transform.parent = transform.parent;
            Destroy(gameObject);


        }

    }
    public void SetDirection(Vector3 Direction, Transform Closetran, Transform InenemyTran)
    {
        // Aims 1 unit above the target's pivot from the arrow's current position, so the arrow
        // must already be placed when this is called.
        ArcherDirection = Closetran.position + new Vector3(0, 1.0f, 0) - transform.position;
        // This covers a call to SetDirection that arrives before OnInitialize has cached the
        // transform.
        if (m_trans == null)
        {
            m_trans = transform;
        }
        m_EnemyTran = InenemyTran;

    }

}
