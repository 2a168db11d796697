/*
 * Provides a damaging ground area that hurts the player on entry and, while they stay, at most
 * once per release interval. OnHitted sets bTime, and the OnTime coroutine started in Start clears
 * it every m_fReleaseTime seconds for about ten seconds. SetDemage supplies the damage and the
 * attacker transform passed on to the player.
 */
using DungeonDLL;
using System;
using System.Collections;
using UnityEngine;

public class DHBossGround : MonoBehaviour
{
    private Transform m_EnemyTran;

    private bool bTime;

    private float WeaponeDemage = 10f;

    protected float m_fReleaseTime = 0.25f;

    private void Start()
    {
        base.StartCoroutine("OnTime");
    }

    private IEnumerator OnTime()
    {
        // Once the ten seconds pass, bTime is no longer cleared, so Stay damage stops after the
        // next hit. At the 0.25 second default the flag is reset about 40 times.
        float fTime = Time.time + 10f;
        while (fTime - Time.time > 0f)
        {
            yield return new WaitForSeconds(this.m_fReleaseTime);
            this.bTime = false;
        }
    }

    public void SetTime(float InfTime)
    {
        this.m_fReleaseTime = InfTime;
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        // Enter ignores bTime, so each new entry always applies a hit.
        if (other.tag == "Player")
        {
            this.OnHitted(other);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && !this.bTime)
        {
            this.OnHitted(other);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
        }
    }

    public void SetDemage(float InFromMainDemage, Transform InTransEnmy)
    {
        this.m_EnemyTran = InTransEnmy;
        this.WeaponeDemage = InFromMainDemage;
    }

    private void OnHitted(Collider hit = null)
    {
        this.bTime = true;
        DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(base.gameObject, eID.PLAYER_HITED_BY_ENEMY);
        DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);
        // The target is chosen by component. Pets get the damage through a notification, cut to an
        // int (10.7 becomes 10), while player managers and player AI are called directly.
        if (hit.gameObject.GetComponent<PetAIBase>() != null)
        {
            DHNotificationCenter.instance.PostNotification("OnPetHited", (int)this.WeaponeDemage);
        }
        else if (hit.gameObject.GetComponent<DHPlayerManager>() != null)
        {
            hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(this.m_EnemyTran, this.WeaponeDemage);
        }
        else if (hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
        {
            hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(this.WeaponeDemage, false);
        }
        // A fire effect appears 0.2 units above the target and is parented to this object's
        // parent.
        GameObject objFX = (GameObject)UnityEngine.Object.Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT), hit.gameObject.transform.position + new Vector3(0f, 0.2f, 0f), Quaternion.identity);
        objFX.SetActive(true);
        objFX.transform.parent = base.gameObject.transform.parent;
    }
}
