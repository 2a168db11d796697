/*
 * Plays a character's legacy Animation clips by enum ID instead of by name. Start builds a
 * 12-entry name table from rows 1 to 12 of PetAnimatoinTable. Every other method turns the current
 * or given ID into a clip name by casting it to an int index into that table. PlayerAiAnimation is
 * the only writer of the current and previous IDs, so the getters, stop, weight and time queries
 * all act on the last ID it accepted. After a DIE request, later play requests are ignored.
 */
using UnityEngine;

/// <summary>
/// Description  :   Monster 타입 에니메이션 셋팅 
/// </summary>

public class DHAIPlayerAnimation : MonoBehaviour
{
    /// <summary>
    /// Set by a DIE request and checked first in PlayerAiAnimation; only Start clears it.
    /// </summary>
    bool bDie = false;
    ePLAYER_AI_Animation m_PlayerAiAnimationID;                   // 플레이어 캐릭터 TYPE
    ePLAYER_AI_Animation m_PrevPlayerAiAnimationID;               // 이전 애니메이션 ID 
    protected GameObject m_objAnimatonClip;                     // 에니메이션이 있는 객체입니다.
    /// <summary>
    /// Index i holds the clip name from table row i+1, so an enum value of 0 reads row 1; enum
    /// values must stay between 0 and 11 or the lookup throws.
    /// </summary>
    public string[] m_strPlayerAIAnimName = null;

    private void Start()
    {
        bDie = false;
        m_objAnimatonClip = this.gameObject;
        m_strPlayerAIAnimName = null;
        m_strPlayerAIAnimName = new string[12];

        for (int i = 0; i < m_strPlayerAIAnimName.Length; i++)
        {            
            m_strPlayerAIAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].PlayerAiAnimation;            
        }         
    }

    public ePLAYER_AI_Animation GetPrevAnimation()
    {
        return m_PrevPlayerAiAnimationID;
    }

    public void PlayerAiAnimation(ePLAYER_AI_Animation InAnimID = ePLAYER_AI_Animation.IDLE, int debug_num = 0)
    {
        if (bDie == true)
            return;


        // The animation asked for before this one is kept for GetPrevAnimation.
        m_PrevPlayerAiAnimationID = m_PlayerAiAnimationID;
        m_PlayerAiAnimationID = InAnimID;

        string szAnimationName=null;
        
        // DIE is still played on this call; only later calls are blocked.
        if(m_PlayerAiAnimationID == ePLAYER_AI_Animation.DIE)
            bDie = true;

        szAnimationName = m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID];

        if (m_objAnimatonClip == null)
        {
            m_objAnimatonClip = this.gameObject;
        }        

        // If the clip is already playing, the request changes only the stored IDs and does not
        // restart or re-blend it.
        if (m_objAnimatonClip.GetComponent<Animation>().IsPlaying(szAnimationName) == false)
        {
            // Both this branch and the general one reset speed to 1, undoing any SetSpeedAnimation
            // change before the cross-fade.
            if(szAnimationName.Contains("run")){
                m_objAnimatonClip.GetComponent<Animation>()[szAnimationName].speed = 1;
            }
            else if (szAnimationName == "n")
            {
                // A table name of "n" marks an ID with no clip; it is logged and nothing plays,
                // though the stored IDs have already moved to this request.
                Debug.LogError("n 들어 왔다 버그 :name:" + gameObject.name);
                return;
            }
            else{
                if (m_objAnimatonClip != null)
                { 
                    m_objAnimatonClip.GetComponent<Animation>()[szAnimationName].speed = 1;
                }
            }
            // Blends into the clip over 0.2 seconds rather than cutting to it.
            m_objAnimatonClip.GetComponent<Animation>().CrossFade(szAnimationName, 0.2f);
        }    
    }
    // Speed 조절해주는 아이템에 따라 몬스터 동작이 변경됩니다. (동작이 빨라지는 경우만 체크함)
    public void SetSpeedAnimation(float Inspeed, ePLAYER_AI_Animation InAnimCurrentID)
    {
        string szAnimationName = m_strPlayerAIAnimName[(int)InAnimCurrentID];
        
        if (szAnimationName == "n")
        {
            Debug.LogError("n 들어 왔다 버그 :" + InAnimCurrentID +"name:" + gameObject.name);
            return;
        }
        if (m_objAnimatonClip != null)
        {
            // Changes only the state named for the given ID; the next PlayerAiAnimation that
            // starts that clip sets its speed back to 1.
            m_objAnimatonClip.GetComponent<Animation>()[szAnimationName].speed = Inspeed;
        }
    }

    /// <summary>
    /// 애니메이션의 시간을 가져옵니다. 비율만.
    /// </summary>
    /// <param name="InAnimationCurrent"></param>
    /// <returns></returns>
    public float GetAnimTime(ePLAYER_AI_Animation InAnimationCurrent)
    {
        // Returns the clip length, in seconds, of the ID last set by PlayerAiAnimation.
        return m_objAnimatonClip.GetComponent<Animation>()[m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID]].length;
    }

    public void DIrectPlayAnimation(string InAnimName)
    {
        // Plays by raw name, bypassing the table and leaving the stored IDs unchanged.
        m_objAnimatonClip.GetComponent<Animation>().CrossFade(InAnimName, 0.2f);
    }


    // 현재 에니메이션이 실행 중인지 체크 합니다.
    public bool isPlay()
    {
        string szAnimationName = m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID];

        return (m_objAnimatonClip.GetComponent<Animation>().IsPlaying(szAnimationName) ? true : false);
    }

    /// <summary>
    /// 현재 실행중인 에니메이션을 가져옵니다. 
    /// </summary>
    /// <returns></returns>
    public string GetPlayAnimName()
    {
        string sзAnimation = m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID];                

        return  sзAnimation;
    }

    /// <summary>
    /// 현재 실행중인 에니메이션을 가져옵니다. 
    /// </summary>
    /// <returns></returns>
    public ePLAYER_AI_Animation GetPlayAnimNameID()
    {
        return m_PlayerAiAnimationID;
    }

    // 강제로 애니메이션을 멈춥니다.
    public void AnimationStop(int from)
    {
        // Stops only the current ID's clip; other states on the component keep playing.
        m_objAnimatonClip.GetComponent<Animation>().Stop(m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID]);
    }

    public void SetFullCurrentAnimatoin(float fRatio)
    {
        string szAnimationName = m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID];
        // A weight of 1 gives the clip full influence in the blend; 0 removes it.
        m_objAnimatonClip.GetComponent<Animation>()[szAnimationName].weight = fRatio;
    }

    public float GetnormalizedTime()
    {
        string szAnimationName = m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID];
        // Playback position relative to clip length, e.g. 0.5 halfway through the first pass.
        return m_objAnimatonClip.GetComponent<Animation>()[szAnimationName].normalizedTime;
    }
}
