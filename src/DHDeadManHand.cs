/*
 * Runs a single ground hand strike at a target position. OnStartPosition takes damage from the
 * casting enemy's m_DistanceDemage and starts OnStartDeadManHand. That coroutine adds a kinematic,
 * gravity-free Rigidbody, places the m_GroundRot marker 0.3 above the target and waits 0.75
 * seconds before playing the "hand" clip. After 0.5 seconds more it disables the collider, plays
 * the clip in reverse, hides the marker and destroys the parent a frame later. OnCheckTriger deals
 * damage once, on the first player-tagged collider, routing it by the component the hit object
 * carries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DungeonDLL;

public class DHDeadManHand : DHSwordBase
{
    private Transform m_enemyTrans;
    public Transform m_GroundRot;
    public Transform m_TranParent;
    private bool     m_bdefence;
    private Transform m_trans;
    
    public override void OnInitialize()
    {
        m_bdefence = false;
        m_trans = transform;
        m_TranParent = m_trans.parent;
    }

    void Update()
    {
        
    }

    public override void OnWeaponLevelType(WeaponType InWeaponeType , eWeapon InWeaponeLevel)
    {
    }

    public void OnStartPosition(Transform InEnemy, Vector3 InPlayerPos)
    {
        AttackDemage = InEnemy.GetComponent<EnemyAIBase>().m_DistanceDemage;
        m_enemyTrans = InEnemy;

        StartCoroutine("OnStartDeadManHand",InPlayerPos);
    }

    IEnumerator OnStartDeadManHand(Vector3 InVec)
    {
        // The Rigidbody lets the hand's collider report trigger contacts; kinematic with gravity
        // off keeps physics from moving it.
        gameObject.AddComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<Rigidbody>().useGravity = false;     

        m_GroundRot.position = InVec + new Vector3(0, 0.3f, 0); ;
        yield return new WaitForSeconds(0.75f);

        GetComponent<Animation>()["hand"].speed = 1.0f;
        GetComponent<Animation>().Play("hand");

        yield return new WaitForSeconds(0.5f);

        // The strike can only land during the 0.5 seconds of forward play; after that the collider
        // is off.
        gameObject.GetComponent<Collider>().enabled = false;
        GetComponent<Animation>()["hand"].speed = -1.0f;
        GetComponent<Animation>().Play("hand");

        m_GroundRot.gameObject.SetActive(false);

        yield return new WaitForEndOfFrame();
       
       
        Destroy(m_TranParent.gameObject);      
    }

    public override void OnCheckTriger(Collider hit = null, bool InOut = false)
    {
        // m_bdefence limits the hand to one hit; Contains matches any tag with "Player" anywhere
        // in it.
        if (m_bdefence == false && hit.gameObject.tag.Contains("Player"))
        {
            m_bdefence = true;
            DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(gameObject, eID.PLAYER_HITED_BY_ENEMY);
            DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);
            if (hit.gameObject.GetComponent<PetAIBase>() != null)
            {
                // Pets are damaged through a notification that carries the damage cast to int.
                DHNotificationCenter.instance.PostNotification("OnPetHited", (int)AttackDemage);
            }
            else if (hit.gameObject.GetComponent<DHPlayerManager>() != null)
            {
                hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(m_enemyTrans,AttackDemage);
            }
            else if (hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
            {
                hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(AttackDemage, false);
            }

            GameObject obj = (GameObject)GameObject.Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT),
               (m_trans.position + new Vector3(0 ,0.75f, 0)), Quaternion.identity);
            obj.SetActive(true);
            // The hit effect shares the hand's parent, so it is removed when OnStartDeadManHand
            // destroys m_TranParent, as long as that is still the same parent.
            obj.transform.parent = gameObject.transform.parent;              
            gameObject.GetComponent<Collider>().enabled = false;
        }
    }
}
