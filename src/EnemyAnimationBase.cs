/*
 * Defines the overridable animation calls for enemies with inert defaults. Start calls Initialize,
 * queries return false or 0, GetCurrentAnim returns the stored m_AnimCurrentID, and play, stop,
 * speed and reset calls do nothing.
 */
using UnityEngine;

public class EnemyAnimationBase : MonoBehaviour
{
    protected GameObject m_objAnimatonClip;
    public EnemyType m_EnemyType;

    /// <summary>
    /// Nothing in this class assigns it, so the base GetCurrentAnim returns the enum's default
    /// value unless a subclass sets it.
    /// </summary>
    protected EnemeyAnimtionID m_AnimCurrentID; 

    void Start()
    {
        Initialize();
    }

    public virtual void Initialize()
    { 
    }

    public virtual void PlayAnimation(string InAnimName)
    {
     
    }
      
    public virtual bool isPlay()
    {
        return false;
    }

    public virtual void AnimationStop()
    { 
    }

    public virtual void SetFullCurrentAnimatoin(float fRatio)
    { 
    }

    public virtual float GetnormalizedTime()
    {
        return 0f;
    }

    public virtual bool Exist(string InName)
    {
        return false;
    }
      
    public virtual EnemeyAnimtionID GetCurrentAnim()
    {
        return m_AnimCurrentID;
    } 

    public virtual void EnemyAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE) 
    {
    }

    public virtual void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID,float Inspeed)
    {
     
    }

    public virtual float GetAnimTime(EnemeyAnimtionID InAnimationCurrent)
    {
        return 0f;
    }

    /// <summary>
    /// With this base answer of false, a caller waiting for a clip to stop sees it as already
    /// finished.
    /// </summary>
    public virtual bool isPlayingNow(EnemeyAnimtionID InAnimatoinCurrent)
    {
        return false;
    }
	
	public virtual void EnemyAnimationSimple(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE) 
    {}
}
