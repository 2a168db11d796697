/*
 * Maps each EnemeyAnimtionID to a clip name for one of five champion bosses, read from rows 1 to 8
 * of the animation table, and plays those clips through the legacy Animation component.
 * EnemyAnimation records the requested ID. GetAnimTime, isPlay, AnimationStop,
 * SetFullCurrentAnimatoin and GetnormalizedTime all act on the clip of that last recorded ID,
 * while isPlayingNow and SetSpeedAnimation use the ID they are given. Initialize fills the name
 * table, and EnemyAnimation runs it lazily if it has not been called yet.
 */
using UnityEngine;

public class DHChampBossAnimation : EnemyAnimationBase
{
    public string[] m_strEnemyArrayAnimName;

    public override void Initialize()
    {
        m_objAnimatonClip = gameObject;
        m_strEnemyArrayAnimName = null;
        m_strEnemyArrayAnimName = new string[8];

        int iLength = m_strEnemyArrayAnimName.Length;
        // The enemy type is read from the first EnemyAnimationBase on this object; any type other
        // than the five listed leaves every name null.
        EnemyType lastEnemy = GetComponent<EnemyAnimationBase>().m_EnemyType;

        // Table rows start at 1 while the array starts at 0: i = 1 fills slot 0 and i = 8 fills
        // slot 7, so an ID's integer value is its slot.
        for (int i = 1; i < iLength + 1; i++)
        {
            switch (lastEnemy)
            {
                case EnemyType.CHAMP_BOSS_DEADMAN:   m_strEnemyArrayAnimName[i - 1] =  DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].CHAMP_BOSS_DEADMAN;   break;
                case EnemyType.CHAMP_BOSS_BUTCHER:   m_strEnemyArrayAnimName[i - 1] =  DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].CHAMP_BOSS_BUTCHER;   break;
                case EnemyType.CHAMP_BOSS_BIG_BAT:   m_strEnemyArrayAnimName[i - 1] =  DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].CHAMP_BOSS_BIG_BAT;   break;
                case EnemyType.CHAMP_BOSS_ARACHNID:  m_strEnemyArrayAnimName[i - 1] =  DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].CHAMP_BOSS_ARACHNID;  break;
                case EnemyType.CHAMP_BOSS_WIRINOM:   m_strEnemyArrayAnimName[i - 1] =  DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].CHAMP_BOSS_WIRINOM;   break;
            }
        }
    }

    public override EnemeyAnimtionID GetCurrentAnim()
    {
        return m_AnimCurrentID;
    }
    // FSM PLAY 
    public override void EnemyAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE)  
    
    {
        m_AnimCurrentID = InAnimID;
        string strCurAnimName = null;
 
        // A call before Initialize builds the name table first.
        if(m_objAnimatonClip == null)
        {
            Initialize();
        }
      
        strCurAnimName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

        // Crossfades over 0.2 seconds only when the clip exists and is not already playing, so
        // calling this every frame does not restart it.
        if(m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strCurAnimName) == false && Exist(strCurAnimName))
        {
            m_objAnimatonClip.GetComponent<Animation>().CrossFade(strCurAnimName, 0.2f);            
        }
    }

    public override void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID, float Inspeed)
    {
        string strCurAnimName = m_strEnemyArrayAnimName[(int)InAnimCurrentID];

        // An "n" entry is logged as an error with the ID and object name, and no speed is set.
        if (strCurAnimName == "n")
        {
            Debug.LogError("n 들어 왔다 버그 :" + InAnimCurrentID + "name:" + gameObject.name);
            return;
        }
        if (m_objAnimatonClip != null)
        {
            m_objAnimatonClip.GetComponent<Animation>()[strCurAnimName].speed = Inspeed;
        }
    }


    /// <summary>
    /// The length is read for the clip of m_AnimCurrentID, which the latest EnemyAnimation call
    /// set.
    /// </summary>
    public override float GetAnimTime(EnemeyAnimtionID InAnimationCurrent)
    {           
        return m_objAnimatonClip.GetComponent<Animation>()[m_strEnemyArrayAnimName[(int)m_AnimCurrentID]].length;
    }
    
    public override void PlayAnimation(string InAnimName)
    {      
        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying(InAnimName) == false)
        {
            m_objAnimatonClip.GetComponent<Animation>().CrossFade(InAnimName, 0.2f);
        }
    }
    
    public override bool isPlay()
    {
        string strCurAnimName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
                                                     
        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strCurAnimName)) 
        {        
            return true;
        }
        else
        {
            return false;
        }        
    }
    
    public override  void AnimationStop()
    {              
        m_objAnimatonClip.GetComponent<Animation>().Stop(m_strEnemyArrayAnimName[(int)m_AnimCurrentID]);
    }
    
    /// <summary>
    /// Sets the current clip's blend weight; 0 removes its influence on the pose.
    /// </summary>
    public override void SetFullCurrentAnimatoin(float fRatio)
    {                
        string strCurAnimName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        m_objAnimatonClip.GetComponent<Animation>()[strCurAnimName].weight = fRatio;
    }
    
    public override float GetnormalizedTime()
    {
        string strCurAnimName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        return m_objAnimatonClip.GetComponent<Animation>()[strCurAnimName].normalizedTime;
    }

    public override bool Exist(string InName)
    {
        return m_objAnimatonClip.GetComponent<Animation>().GetClip(InName) != null;
    }

    public override bool isPlayingNow(EnemeyAnimtionID InAnimatoinCurrent)
    {
        // Before Initialize the name table is null, so this returns false instead of indexing it.
        if (m_strEnemyArrayAnimName == null)
        {
            return false;
        }

        string strCurAnimName = m_strEnemyArrayAnimName[(int)InAnimatoinCurrent];

        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strCurAnimName) == true)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
