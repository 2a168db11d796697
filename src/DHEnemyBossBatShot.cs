/*
 * Implements a boss bat projectile. OnInitialize adds a kinematic Rigidbody and starts a coroutine
 * that moves the projectile along ArcherDirection for three seconds and then destroys it.
 * SetDirection aims it at a point 1.5 units above a target, and SetDemage stores its damage in
 * WeaponeDemage. A trigger hit on a "Player"-tagged collider notifies the player controller,
 * damages a pet, the player or a player AI, spawns a hit effect and destroys the projectile.
 */
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
using UnityEngine;

public class DHEnemyBossBatShot : DHSwordBase
{
    Transform m_trans;
    Vector3 ArcherDirection;
    protected eGameMode m_eGameMode;
    /// <summary>
    /// The damage for a hit, set by SetDemage and read only when a hit lands.
    /// </summary>
    protected float WeaponeDemage;

    float Drivespeed = 2.0f;

    public override void OnInitialize()
    {
        gameObject.AddComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<Rigidbody>().useGravity = false;

        m_eGameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;
        m_trans = transform;


        StartCoroutine("OnTime");
    }

    public void OnExit()
    { }

    public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
    {


    }

    IEnumerator OnTime()
    {
        float m_fTime;
        m_fTime = Time.time + 3.0f;
        // The direction is not normalized, so a target 4 units away at aim time makes it travel 4
        // * 2 = 8 units per second.
        while (m_fTime - Time.time > 0.0f)
        {
            m_trans.position += ArcherDirection * Drivespeed * Time.deltaTime;
            m_trans.rotation = Quaternion.FromToRotation(Vector3.forward, ArcherDirection);
            yield return new WaitForEndOfFrame();
        }
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }

    public override void OnCheckTriger(Collider hit = null, bool InOut = false)
    {
        if (hit.gameObject.tag.Contains("Player"))
        {
            DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
            DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);
            // Only one receiver takes damage, checked in order: pet, then player manager, then
            // player AI.
            if (hit.gameObject.GetComponent<PetAIBase>() != null)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHited", (int)WeaponeDemage);
            }
            else if (hit.gameObject.GetComponent<DHPlayerManager>() != null)
            {
                // This projectile passes its own transform as the damage source.
                hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(this.transform, WeaponeDemage);
            }
            else if (hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
            {
                hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(WeaponeDemage, false);
            }
            GameObject m_GetHit_FXs = (GameObject)(Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT),
               m_trans.position + new Vector3(0, 0.75f, 0),
               Quaternion.identity));
            m_GetHit_FXs.SetActive(true);
            // The hit effect is parented outside the projectile, so it stays after the projectile
            // is destroyed.
            m_GetHit_FXs.transform.parent = transform.parent;
            Destroy(gameObject);
        }

    }

    public void SetDemage(float InFromMainDemage)
    {
        WeaponeDemage = InFromMainDemage;
    }
    public void SetDirection(Vector3 Direction, Transform Closetran)
    {
        // Aims from the current position at 1.5 units above the target's pivot, so the projectile
        // must be positioned before this call.
        ArcherDirection = Closetran.position + new Vector3(0, 1.5f, 0) - transform.position;
        if (m_trans == null)
        {
            m_trans = transform;
        }
    }
}
