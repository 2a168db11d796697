/*
 * Works like the type-based enemy animation driver, but loads every one of the eight slots from
 * the SKELETON_WARRIOR column of the animation table, whatever the enemy type. EnemyAnimation
 * stores the requested ID, calls Initialize lazily, and cross-fades to the clip whose name sits in
 * that ID's slot. The other methods turn the ID into a table index and act on the legacy Animation
 * component. Most of them use the stored current ID, so they follow the last EnemyAnimation call,
 * and they assume Initialize has run.
 */
using UnityEngine;

public class DHEnemyCloseAnimation : EnemyAnimationBase
{
    /// <summary>
    /// Indexed by the animation ID cast to int; valid slots are 0 to 7.
    /// </summary>
    public string[] m_strEnemyArrayAnimName;

    public override void Initialize()
    {
        m_objAnimatonClip = gameObject;

        m_strEnemyArrayAnimName = null;
        m_strEnemyArrayAnimName = new string[8];

        int nMaxCount = m_strEnemyArrayAnimName.Length;

        // Row nCount of the table fills slot nCount - 1; for example, rows 1 to 8 fill slots 0 to
        // 7.
        for (int nCount = 1; nCount < nMaxCount + 1; nCount++)
        {
            // The enemy type is never read here, so every enemy using this component gets the
            // skeleton warrior clip names.
            m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].SKELETON_WARRIOR;
        }
    }
    public override EnemeyAnimtionID GetCurrentAnim()
    {
        return m_AnimCurrentID;
    }

    public override void EnemyAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE)
    {
        m_AnimCurrentID = InAnimID;

        string strAnimname = null;

        // Initialize sets m_objAnimatonClip first, so this null check tells whether setup has run.
        if (m_objAnimatonClip == null)
        {
            Initialize();
        }

        strAnimname = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];


        // Skipping a clip that is already playing avoids restarting the 0.2-second blend. Exist
        // avoids cross-fading to a name that has no clip.
        if (!m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strAnimname))
        {
            if (Exist(strAnimname))
            {
                m_objAnimatonClip.GetComponent<Animation>().CrossFade(strAnimname, 0.2f);
            }
        }
    }

    public override void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID, float Inspeed)
    {

        string strAnimName = null;

        strAnimName = m_strEnemyArrayAnimName[(int)InAnimCurrentID];

        // A name of "n" is logged as an error with the ID and the object name, and then skipped.
        if (strAnimName == "n")
        {
            Debug.LogError("n 들어 왔다 버그 :" + InAnimCurrentID + "name:" + gameObject.name);
            return;
        }

        if (m_objAnimatonClip != null)
        {
            // The speed multiplies playback rate; for example, 0.5 plays the clip at half speed.
            m_objAnimatonClip.GetComponent<Animation>()[strAnimName].speed = Inspeed;
        }
    }

    public override float GetAnimTime(EnemeyAnimtionID InAnimationCurrent)
    {
        string curretnAni = null;
        // The length is taken for the stored current ID, not for the argument.
        curretnAni = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        float WaitTime = 0f;
        WaitTime = m_objAnimatonClip.GetComponent<Animation>()[curretnAni].length;
        return WaitTime;
    }
    /// <summary>
    /// 애니매이션을 해줍니다.
    /// </summary>
    /// <param name="InAnimName"></param>
    public override void PlayAnimation(string InAnimName)
    {
        if (!m_objAnimatonClip.GetComponent<Animation>().IsPlaying(InAnimName))
        {
            // Here a raw name cross-fades over 0.2 seconds. It is not checked with Exist, and the
            // stored ID does not change.
            m_objAnimatonClip.GetComponent<Animation>().CrossFade(InAnimName, 0.2f);
        }
    }

    /// <summary>
    /// 재생중인지 아닌지 알려줍니다.
    /// </summary>
    /// <returns></returns>
    public override bool isPlay()
    {
        string strAnimName = null;

        strAnimName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

        // Reports on the clip of the last ID passed to EnemyAnimation.
        return (m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strAnimName)) ? true : false;
    }

    public override void AnimationStop()
    {
        m_objAnimatonClip.GetComponent<Animation>().Stop(m_strEnemyArrayAnimName[(int)m_AnimCurrentID]);
    }

    public override void SetFullCurrentAnimatoin(float fRatio)
    {
        string strCurrentAnimation = null;

        strCurrentAnimation = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

        // Sets the blend weight of the current clip against any other states that are playing.
        m_objAnimatonClip.GetComponent<Animation>()[strCurrentAnimation].weight = fRatio;
    }

    public override float GetnormalizedTime()
    {
        string strCurrentAnimation = null;

        strCurrentAnimation = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

        // 0 at the clip start and 1 at its end, growing past 1 while a clip loops.
        return m_objAnimatonClip.GetComponent<Animation>()[strCurrentAnimation].normalizedTime;
    }

    /// <summary>
    /// 현재 있느냐?
    /// </summary>
    /// <param name="InName"></param>
    /// <returns></returns>
    public override bool Exist(string InName)
    {
        return (m_objAnimatonClip.GetComponent<Animation>().GetClip(InName) != null);
    }

    /// <summary>
    /// 플레이 되는지 아닌지.
    /// </summary>
    public override bool isPlayingNow(EnemeyAnimtionID InAnimatoinCurrent)
    {
        // Returns false rather than throwing when Initialize has not filled the table yet.
        if (m_strEnemyArrayAnimName == null)
        {
            return false;
        }

        string strCurrentAnimation = null;

        // Uses the given ID, not the stored current one.
        strCurrentAnimation = m_strEnemyArrayAnimName[(int)InAnimatoinCurrent];

        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strCurrentAnimation))
        {
            return true;
        }
        return false;

    }
}
