/*
 * A stationary turret that fires arrows at the selected player. OnInitiate takes the chapter for
 * the current class, derives arrow damage from the DEADMAN monster's chapter attack plus the
 * attack level, and starts two named coroutines. IERotate aims m_HeadTran at the player every 0.5
 * seconds, and IEArrowStart fires every 1.5 seconds while the player is close. AIStop clears
 * m_bWorking and stops both by name; AIReStart sets it and starts them again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHDemonBowlAI : DHAIEquipBase
{
    public Transform  m_HeadTran;
    public DHPoolBase PoolManager;
    public Transform m_tranPoint;
    public Animation m_animation;
    float WeaponeDemage;
    bool m_bWorking = false;
    protected override void OnInitiate()
    {
        PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        
        int chapterIndex  = TPlayerPrefs.GetInt("cur_chap_normal", 0); 
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            chapterIndex  = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }

        MONSTER w = MONSTER.DEADMAN;  
        int  iAttackLevel          = DHGameBalance.GetAtkLv();
        float  iOrinAtk            = DHGameBalance.GetAddAtkByChapter_Monster(chapterIndex, w) + iAttackLevel;
        WeaponeDemage          = DHCharacterInfo.fEnemyAtk(iOrinAtk);
        AIReStart();
    }

    public override void AIStop()
    {
        m_bWorking = false;
        // The coroutines are started by string name, which is what allows these name-based stops
        // to find them.
        StopCoroutine("IEArrowStart");
        StopCoroutine("IERotate");
    
    }

    public override void AIReStart()
    {
        m_bWorking = true;
        StartCoroutine("IEArrowStart");
        StartCoroutine("IERotate");
    }

    
    // Update is called once per frame
    void Update()
    {  
        
    }

    IEnumerator IERotate()
    {
        while(m_bWorking)
        {
            m_HeadTran.LookAt(DHUIScene.DungeonManager.m_SelectedPlayer.transform);
            yield return new WaitForSeconds(0.5f);             
        }
    
    }
    
    IEnumerator IEArrowStart()
    {
        while (m_bWorking)
        {
            float distance = (m_tranPoint.position - DHUIScene.DungeonManager.m_SelectedPlayer.transform.position).sqrMagnitude;
            // A squared distance under 150 means within about 12.2 units of m_tranPoint; farther
            // out, the loop keeps waiting without firing.
            if (distance < 150f)
            {
                if (m_animation.IsPlaying("DemonBowlAI") == false)
                {
                    m_animation.Play("DemonBowlAI");
                }
                ArrowStart();
            }
            yield return new WaitForSeconds(1.5f);
        }
    }

    void ArrowStart()
    {
        // The arrow is instantiated at the origin, then moved to m_tranPoint's position and
        // rotation before activation, and given the point's forward direction, the player as
        // target and the precomputed damage.
        GameObject obj = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.FX_ARROW_ENEMY), Vector3.zero, Quaternion.identity);
        obj.transform.position = m_tranPoint.position;
        obj.transform.rotation = m_tranPoint.rotation;
        obj.SetActive(true);

        obj.GetComponent<DHEnemyArcherFire>().SetDirection(m_tranPoint.forward, DHUIScene.DungeonManager.m_SelectedPlayer.transform, null);
        obj.GetComponent<DHEnemyArcherFire>().SetDemage(WeaponeDemage);
    }
    
}
