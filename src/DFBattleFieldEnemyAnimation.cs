/*
 * Maps an enemy's animation IDs to clip names and drives the legacy Animation component on the
 * enemy's own GameObject. Initialize fills an eight-entry name table from the CSV enemy animation
 * table, choosing the column by enemy type. Every other method indexes that table with an
 * EnemeyAnimtionID cast to int, so IDs must fall in 0 to 7. EnemyAnimation runs Initialize lazily
 * when the clip holder is unset, while the other methods expect it to have run already.
 */
using DungeonDLL;
using UnityEngine;

public class DFBattleFieldEnemyAnimation : EnemyAnimationBase
{
    public string[] m_strEnemyArrayAnimName;

    public override void Initialize()
    {
        this.m_objAnimatonClip = base.gameObject;
        // The table is fixed at eight slots, so an ID whose int value is 8 or more throws
        // IndexOutOfRangeException in every lookup below.
        this.m_strEnemyArrayAnimName = new string[8];
        int animCount = this.m_strEnemyArrayAnimName.Length;
        // GetComponent returns the first EnemyAnimationBase on this object, which is this
        // component when it is the only one.
        EnemyType enemyType = base.GetComponent<EnemyAnimationBase>().m_EnemyType;
        Debug.Log("m_EnemyType>>>>>>>>>>>>>>>>" + enemyType);
        // CSV rows 1 to 8 go into slots 0 to 7; for example, row 1 fills slot 0, the slot used by
        // the ID whose int value is 0.
        for (int i = 1; i < animCount + 1; i++)
        {
            // For any enemy type other than these two cases, every slot stays null.
            switch (enemyType)
            {
                case EnemyType.DF_YETY_MONSTER:
                    this.m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].YETY_MONSTER;
                    break;
                case EnemyType.DF_SKELETON_SOLDIER:
                    this.m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].SKELETON_SOLIDER;
                    break;
            }
        }
    }

    public override EnemeyAnimtionID GetCurrentAnim()
    {
        return this.m_AnimCurrentID;
    }

    public override void EnemyAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE)
    {
        // The ID is stored before initialization so that isPlay, AnimationStop and the other
        // getters work on the clip requested last.
        this.m_AnimCurrentID = InAnimID;
        if (this.m_objAnimatonClip == null)
        {
            this.Initialize();
        }
        string animName = this.m_strEnemyArrayAnimName[(int)this.m_AnimCurrentID];
        // The IsPlaying check stops a clip that is already running from being restarted when this
        // is called every frame, and the Exist check skips names with no clip. The blend takes 0.2
        // seconds.
        if (!this.m_objAnimatonClip.GetComponent<Animation>().IsPlaying(animName) && this.Exist(animName))
        {
            this.m_objAnimatonClip.GetComponent<Animation>().CrossFade(animName, 0.2f);
        }
    }

    public override void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID, float Inspeed)
    {
        string animName = this.m_strEnemyArrayAnimName[(int)InAnimCurrentID];
        // An entry equal to "n" is rejected with an error log before the indexer is used, since
        // the Animation indexer yields no state for a name it does not hold.
        if (animName == "n")
        {
            Debug.LogError(string.Concat(new object[]
            {
                "n 들어 왔다 버그 :",
                InAnimCurrentID,
                "name:",
                base.gameObject.name
            }));
            return;
        }
        // There is no lazy initialization here, so the speed is set only after EnemyAnimation or
        // Initialize has run.
        if (this.m_objAnimatonClip != null)
        {
            this.m_objAnimatonClip.GetComponent<Animation>()[animName].speed = Inspeed;
        }
    }

    public override float GetAnimTime(EnemeyAnimtionID InAnimationCurrent)
    {
        // Returns the length in seconds of the state for the stored current ID.
        return this.m_objAnimatonClip.GetComponent<Animation>()[this.m_strEnemyArrayAnimName[(int)this.m_AnimCurrentID]].length;
    }

    public override void PlayAnimation(string InAnimName)
    {
        if (!this.m_objAnimatonClip.GetComponent<Animation>().IsPlaying(InAnimName))
        {
            this.m_objAnimatonClip.GetComponent<Animation>().CrossFade(InAnimName, 0.2f);
        }
    }

    public override bool isPlay()
    {
        string animName = this.m_strEnemyArrayAnimName[(int)this.m_AnimCurrentID];
        return this.m_objAnimatonClip.GetComponent<Animation>().IsPlaying(animName);
    }

    public override void AnimationStop()
    {
        this.m_objAnimatonClip.GetComponent<Animation>().Stop(this.m_strEnemyArrayAnimName[(int)this.m_AnimCurrentID]);
    }

    public override void SetFullCurrentAnimatoin(float fRatio)
    {
        string animName = this.m_strEnemyArrayAnimName[(int)this.m_AnimCurrentID];
        // Weight controls how strongly this clip counts in the blend; 1 means full influence.
        this.m_objAnimatonClip.GetComponent<Animation>()[animName].weight = fRatio;
    }

    public override float GetnormalizedTime()
    {
        string animName = this.m_strEnemyArrayAnimName[(int)this.m_AnimCurrentID];
        // The value is 0 at the start of the clip and 1 at the end of one pass, and it keeps
        // rising past 1 while the clip loops.
        return this.m_objAnimatonClip.GetComponent<Animation>()[animName].normalizedTime;
    }

    public override bool Exist(string InName)
    {
        return this.m_objAnimatonClip.GetComponent<Animation>().GetClip(InName) != null;
    }

    public override bool isPlayingNow(EnemeyAnimtionID InAnimatoinCurrent)
    {
        // Only the name table is guarded; a null clip holder still throws below.
        if (this.m_strEnemyArrayAnimName == null)
        {
            return false;
        }
        string animName = this.m_strEnemyArrayAnimName[(int)InAnimatoinCurrent];
        if (this.m_objAnimatonClip.GetComponent<Animation>().IsPlaying(animName))
        {
            return true;
        }
        return false;
    }
}
