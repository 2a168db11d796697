/*
 * Plays a flipbook swing effect on a plane for a flying enemy's hit on the player. Start fetches
 * the texture source from the Player-tagged object only for the warrior outside inventory, lobby
 * and pet store modes, then hides the plane. On every other OnSendHitToFlyingEnemyBody call, it
 * starts the effect coroutine and tells the parent DHEnemy_Bat to run its skill hit. The coroutine
 * shows one texture per frame, then hides the plane again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHEnemySwing : MonoBehaviour
{
    public DHPlaneFXManager m_PlaneFXManager;
    public GameObject m_PlaneFx;
    bool m_HitAttack;

    void Start()
    {
        // The texture manager is fetched only for the warrior in a dungeon-type mode, and the
        // coroutine reads it only in its warrior branch.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR && SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.INVENTORY &&
            SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.LOBBY && SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.PET_STORE)
        {
            m_PlaneFXManager = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<DHPlayerManager>().m_PlaneFxManager.GetComponent<DHPlaneFXManager>();
        }
        m_PlaneFx.SetActive(false);
    }

    void Update()
    {

    }

    void OnSendHitToFlyingEnemyBody()
    {
        // The flag flips on each call, so the effect and hit run on the first, third and fifth
        // calls and are skipped on the others.
        m_HitAttack = !m_HitAttack;
        {
            if (m_HitAttack)
            {
                OnSwingBearRight();
                // Requires the parent to carry a DHEnemy_Bat component.
                transform.parent.GetComponent<DHEnemy_Bat>().OnEnemyHitPlayerSkill();
            }
        }
    }

    void OnSwingBearRight()
    {
        StartCoroutine("OnSwingBearRightHand");
    }

    /// <summary>
    /// 오른쪽 스윙
    /// </summary>
    /// <returns></returns>
    IEnumerator OnSwingBearRightHand()
    {
        // The first frame is waited out before the effect is shown.
        yield return new WaitForEndOfFrame();
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            int nMaxCount = m_PlaneFXManager.textures_ver.Length;
            int nCount = 0;
            m_PlaneFx.gameObject.SetActive(true);

            // One texture per frame; for example, 8 textures keep the plane visible for about 8
            // frames.
            while (nMaxCount > nCount)
            {
                m_PlaneFx.GetComponent<Renderer>().material.mainTexture = m_PlaneFXManager.textures_ver[nCount];
                nCount++;
                yield return new WaitForEndOfFrame();
            }
        }
        // The plane is hidden here for every player class, including those that never show it.
        m_PlaneFx.gameObject.SetActive(false);
    }
}
