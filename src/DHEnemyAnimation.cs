/*
 * Looks up eight animation clip names for this enemy from the CSV-loaded animation table and
 * drives the legacy Animation component on the same GameObject by those names. Initialize picks
 * the table column from the enemy type and fills the name array, indexed by the animation ID cast
 * to int. EnemyAnimation and EnemyAnimationSimple store the requested ID in m_AnimCurrentID and
 * call Initialize first if it has not run. Several query and control methods then read that stored
 * ID, so they act on whichever animation was last requested.
 */
using UnityEngine;

public class DHEnemyAnimation : EnemyAnimationBase
{
    /// <summary>
    /// One name per animation ID, filled into slots 0 to 7, so any ID whose int value is outside
    /// 0..7 throws IndexOutOfRangeException on lookup.
    /// </summary>
    public string[] m_strEnemyArrayAnimName;

    public override void Initialize()
    {
        // Setting this first is what EnemyAnimation and EnemyAnimationSimple test, through a null
        // check, to decide whether Initialize still has to run.
        m_objAnimatonClip = gameObject;

        m_strEnemyArrayAnimName = null;
        m_strEnemyArrayAnimName = new string[8];

        int nMaxCount = m_strEnemyArrayAnimName.Length;

        // The type is read through the first EnemyAnimationBase component that GetComponent finds
        // on this GameObject.
        EnemyType eType = GetComponent<EnemyAnimationBase>().m_EnemyType;

        // Table rows are numbered from 1 while the array starts at 0, so row nCount fills slot
        // nCount - 1; for example, row 1 fills slot 0 and row 8 fills slot 7.
        for (int nCount = 1; nCount < nMaxCount + 1; nCount++)
        {
            // An enemy type with no case below leaves its slot null, and later lookups then pass
            // null names to Animation.
            switch (eType)
            {

                case EnemyType.SMALL_BOMB:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].SMALL_BOMB;
                    }
                    break;
                case EnemyType.GORDO:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].GORDO;
                    }
                    break;


                case EnemyType.GOBLIN_WARRIOR02:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].GOBLIN_WARRIOR02;
                    }
                    break;

                case EnemyType.GOAT:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].GOAT;
                    }
                    break;

                case EnemyType.SKELETON_ARCHER:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].SKELETON_ARCHER;
                    }
                    break;

                // Colour and difficulty variants share their base column, so UNDEADMAN and DEADMAN
                // both read the DEAD_MAN names.
                case EnemyType.UNDEADMAN: // 언데드 맨
                case EnemyType.DEADMAN:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].DEAD_MAN;
                    }
                    break;

                case EnemyType.BAT:
                case EnemyType.BAT_BLUE:
                case EnemyType.BAT_BROWN:
                case EnemyType.BAT_WHITE:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].BAT;
                    }
                    break;

                case EnemyType.SPIDER:
                case EnemyType.SPIDER_BLACK:
                case EnemyType.SPIDER_RED:
                case EnemyType.SPIDER_WHITE:
                case EnemyType.SPIDER_PURPLE:
                case EnemyType.SPIDER_SCALE_CHANGE:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].SPIDER;
                    }
                    break;
                case EnemyType.INFERNAL_DOG:
                case EnemyType.INFERNAL_DOG_GRAY:
                case EnemyType.INFERNAL_DOG_RED:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].INFERNAL_DOG;
                    }
                    break;
                case EnemyType.MASKER:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].MASK_MONSTER;
                    }
                    break;

                case EnemyType.SKELETON_WARRIOR:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].SKELETON_WARRIOR;
                    }
                    break;

                case EnemyType.SKELETON_WARRIOR2:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].SKELETON_WARRIOR2;
                    }
                    break;

                case EnemyType.MAN_ZI: // 멘지
                case EnemyType.MAN_ZI_HELL:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].MAN_ZI;
                    }
                    break;

                case EnemyType.SHEREN: //셰렌
                case EnemyType.SHEREN_HELL:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].SHEREN;
                    }
                    break;

                case EnemyType.SPOIL_FAT:
                case EnemyType.SPOIL_FAT_HELL:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].SPOIL_FAT;
                    }
                    break;

                case EnemyType.GREEN_ZOMBIE: //그린 좀비.
                case EnemyType.ZOMBIE_BLACK:
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].GREEN_ZOMBIE;
                    }
                    break;

                case EnemyType.XIEZI: // 셰
                    {
                        m_strEnemyArrayAnimName[nCount - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[nCount].XIEZI;
                    }
                    break;
            }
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

        // Lazy setup lets callers request an animation before Initialize has been called
        // elsewhere.
        if (m_objAnimatonClip == null)
        {
            Initialize();
        }

        strAnimname = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

        // The IsPlaying check keeps repeated calls from restarting the clip every frame. Exist
        // skips names that have no clip on the component, and the cross-fade blends in over 0.2
        // seconds.
        if (!m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strAnimname))
        {
            if (Exist(strAnimname))
            {
                m_objAnimatonClip.GetComponent<Animation>().CrossFade(strAnimname, 0.2f);
            }
        }
    }

    public override void EnemyAnimationSimple(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE)
    {
        m_AnimCurrentID = InAnimID;

        string strAnimname = null;

        if (m_objAnimatonClip == null)
        {
            Initialize();
        }

        strAnimname = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

        // Unlike EnemyAnimation, this starts the clip at once with no blend and no Exist check.
        if (!m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strAnimname))
        {
            m_objAnimatonClip.GetComponent<Animation>().Play(strAnimname);
        }
    }

    public override void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID, float Inspeed)
    {
        string strAnimName = null;

        strAnimName = m_strEnemyArrayAnimName[(int)InAnimCurrentID];

        // A stored name of "n" is skipped, so its speed is never set.
        if (strAnimName == "n")
        {
            return;
        }

        // The speed is a playback multiplier on that clip's AnimationState; for example, 2 plays
        // it twice as fast.
        if (m_objAnimatonClip != null)
        {
            m_objAnimatonClip.GetComponent<Animation>()[strAnimName].speed = Inspeed;
        }

    }

    public override float GetAnimTime(EnemeyAnimtionID InAnimationCurrent)
    {
        string curretnAni = null;
        // The length comes from the clip of the stored current ID; the argument is not read.
        curretnAni = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        float WaitTime = 0f;
        // AnimationState.length is the clip duration in seconds at normal speed.
        WaitTime = m_objAnimatonClip.GetComponent<Animation>()[curretnAni].length;
        return WaitTime;
    }

    /// <summary>
    /// 애니매이션을 해줍니다.
    /// </summary>
    /// <param name="InAnimName"></param>
    public override void PlayAnimation(string InAnimName)
    {
        // Plays a raw clip name, bypassing the ID-to-name table and leaving m_AnimCurrentID
        // unchanged.
        if (!m_objAnimatonClip.GetComponent<Animation>().IsPlaying(InAnimName))
        {
            m_objAnimatonClip.GetComponent<Animation>().Play(InAnimName);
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

        // True while the clip of the last requested ID is playing.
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

        // The weight sets how strongly this state counts when it is blended with other playing
        // states.
        m_objAnimatonClip.GetComponent<Animation>()[strCurrentAnimation].weight = fRatio;
    }

    public override float GetnormalizedTime()
    {
        string strCurrentAnimation = null;

        strCurrentAnimation = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

        // normalizedTime is 0 at the start and 1 at the end of one pass, and it keeps growing past
        // 1 on a looping clip.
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
        // This returns false before Initialize has filled the table, instead of throwing.
        if (m_strEnemyArrayAnimName == null)
        {
            return false;
        }

        string strCurrentAnimation = null;

        // Unlike isPlay, this checks the ID passed in, not the stored current one.
        strCurrentAnimation = m_strEnemyArrayAnimName[(int)InAnimatoinCurrent];

        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strCurrentAnimation))
        {
            return true;
        }
        return false;

    }
}
