/*
 * Base animation component for soldiers: Start calls Initialize, and every other virtual method is
 * a no-op or returns false or zero, so derived classes supply the real playback. Only
 * GetCurrentAnim does work here, returning the stored animation ID.
 */
using UnityEngine;

public class DHSoldierAnimBase : MonoBehaviour
{

	protected GameObject				m_objAnimatonClip;


	public SoliderType					m_SoliderType;





	/// <summary>
	/// Index of the animation last requested, set by derived classes and used by them as an index
	/// into their clip-name table.
	/// </summary>
	protected EnemeyAnimtionID			m_AnimCurrentID;	// 현재 애니매션 상황


	// Use this for initialization
	void Start ()
	{
		Initialize ();

	}




	public virtual void Initialize()
	{
	}






	public virtual  void PlayAnimation( string InAnimName)
	{
	}





	public virtual bool isPlay()
	{
		return false ;
	}





	public virtual void AnimationStop()
	{
	}







	public virtual void SetFullCurrentAnimatoin(float fRatio)
	{
	}


	public virtual float GetnormalizedTime()
	{
		return 0 ;
	}




	public virtual bool Exist( string InName)
	{
		return false ;
	}





	public virtual EnemeyAnimtionID GetCurrentAnim()
	{
		return m_AnimCurrentID;
	}


	public virtual void SoldierAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE )
	{
	}



	public virtual void SetSpeedAnimation( EnemeyAnimtionID InAnimCurrentID, float Inspeed ) 
	{
	}




	public virtual float GetAnimTime( EnemeyAnimtionID InAnimationCurrent)
	{
		return 0 ;
	}



	public virtual bool isPlayingNow( EnemeyAnimtionID InAnimatoinCurrent) 
	{
		return false ;
	}



	public virtual void  EnemyAnimationSimple(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE)
	{
	}

}
