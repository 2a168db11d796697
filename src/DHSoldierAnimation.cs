/*
 * Drives a legacy Animation component by mapping each EnemeyAnimtionID to a clip name. Initialize
 * fills an eight-entry name table from the soldier animation CSV column chosen by m_SoliderType.
 * The playback, speed, weight and query methods then cast the ID to int and index that table, so
 * enum values must fall in 0 to 7. SoldierAnimation and SetSpeedAnimation run Initialize lazily if
 * the clip object is still null, while the other methods assume it has already run.
 */
using UnityEngine;

public class DHSoldierAnimation : DHSoldierAnimBase
{


	public string[]						m_strEnemyArrayAnimName;

	public override void Initialize()
	{

		m_objAnimatonClip = gameObject;

		m_strEnemyArrayAnimName = null; 


		m_strEnemyArrayAnimName = new string[8];

		int iMaxcount = m_strEnemyArrayAnimName.Length;

		// Reads the type from the first DHSoldierAnimBase on this object; a type with no matching
		// case leaves every entry null.
		SoliderType kSolidertype = GetComponent< DHSoldierAnimBase >().m_SoliderType ; 

		Debug.Log( "m_EnemyType>>>>>>>>>>>>>>>>" + kSolidertype ) ;


		// Table rows start at 1, so row i lands in slot i - 1: rows 1 to 8 fill slots 0 to 7.
		for( int i = 1; i < iMaxcount + 1 ; i++ )
		{

			switch( kSolidertype )
			{
			case SoliderType.SOLDIER_00_ROW 	: 	m_strEnemyArrayAnimName[ i - 1 ] = DHGlobal.s_ScriptCSVPool.SoldierAnimationTable[ i ].SOLDIER_00_ROW ; 	break ;
			case SoliderType.SOLDIER_01 		: 	m_strEnemyArrayAnimName[ i - 1 ] = DHGlobal.s_ScriptCSVPool.SoldierAnimationTable[ i ].SOLIDER_01 ; 		break ;
			case SoliderType.SOLDIER_02 		: 	m_strEnemyArrayAnimName[ i - 1 ] = DHGlobal.s_ScriptCSVPool.SoldierAnimationTable[ i ].SOLDIER_02 ; 		break ;
			case SoliderType.SOLIDER_03 		: 	m_strEnemyArrayAnimName[ i - 1 ] = DHGlobal.s_ScriptCSVPool.SoldierAnimationTable[ i ].SOLDIER_03 ; 		break ;
			case SoliderType.GENERAL_01 		:	m_strEnemyArrayAnimName[ i - 1 ] = DHGlobal.s_ScriptCSVPool.SoldierAnimationTable[ i ].GENERAL_01 ; 		break ;
			case SoliderType.GENERAL_02 		:	m_strEnemyArrayAnimName[ i - 1 ] = DHGlobal.s_ScriptCSVPool.SoldierAnimationTable[ i ].GENERAL_02 ; 		break ;
			}

		}

	}



	public override EnemeyAnimtionID GetCurrentAnim()
	{
		return m_AnimCurrentID;
	}


	public override void SoldierAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE )
	{

		m_AnimCurrentID = InAnimID;


		string strAnim = null;  

		if( m_objAnimatonClip == null )
		{
			Initialize();
		}

		strAnim = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];


		// Crossfades over 0.2 seconds only when the clip is not already playing, so repeated calls
		// don't restart it, and only when the clip exists on the Animation.
		if( !m_objAnimatonClip.GetComponent<Animation>().IsPlaying( strAnim ) )
		if( Exist( strAnim ))
		m_objAnimatonClip.GetComponent<Animation>().CrossFade( strAnim , 0.2f);
	}



	public override void SetSpeedAnimation( EnemeyAnimtionID InAnimCurrentID, float Inspeed ) 
	{
		if( m_objAnimatonClip == null )
		{
			Initialize();
		}

		string strAnim = m_strEnemyArrayAnimName[(int)InAnimCurrentID];

		// A table entry of "n" is rejected with an error log instead of being used to index the
		// Animation.
		if( strAnim == "n" ){

			Debug.LogError( "n 들어 왔다 버그 :" + InAnimCurrentID + "name:" + this.gameObject.name );
			return ;
		}
			// This check guards only the speed assignment below.
			if( m_objAnimatonClip != null)

		m_objAnimatonClip.GetComponent<Animation>()[ strAnim ].speed = Inspeed ;   
	}



	public override float GetAnimTime( EnemeyAnimtionID InAnimationCurrent)
	{
		// Returns the clip length in seconds, which does not change with the speed set in
		// SetSpeedAnimation.
		return m_objAnimatonClip.GetComponent<Animation>()[m_strEnemyArrayAnimName [(int)InAnimationCurrent] ].length ;
	}





	public override void PlayAnimation( string InAnimName)
	{
		if( !m_objAnimatonClip.GetComponent<Animation>().IsPlaying( InAnimName ) )
		{
			m_objAnimatonClip.GetComponent<Animation>().CrossFade( InAnimName, 0.2f );
		}
	}




	public override bool isPlay()
	{
		string strAnimaion = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

		return m_objAnimatonClip.GetComponent<Animation>().IsPlaying( strAnimaion ) ? true : false;
	}




	public override void AnimationStop()
	{
		m_objAnimatonClip.GetComponent<Animation>().Stop( m_strEnemyArrayAnimName[(int)m_AnimCurrentID] );
	}





	public override void SetFullCurrentAnimatoin(float fRatio)
	{
		string strAnimName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

		m_objAnimatonClip.GetComponent<Animation>()[ strAnimName ].weight = fRatio; 
	}






	public override float GetnormalizedTime()
	{
		string strAnimName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

		return m_objAnimatonClip.GetComponent<Animation>()[ strAnimName ].normalizedTime;
	}




	public override bool Exist( string InName)
	{
		if( m_objAnimatonClip.GetComponent<Animation>().GetClip( InName ) == null )
		{
			return false ;
		}

		return true ;
	}



	public override bool isPlayingNow(  EnemeyAnimtionID InAnimatoinCurrent) 
	{
		// Returns false until Initialize has built the name table.
		if( m_strEnemyArrayAnimName == null )
		{
			return false ;
		}

		 string strAnimName = m_strEnemyArrayAnimName[(int)InAnimatoinCurrent];
		if( m_objAnimatonClip.GetComponent<Animation>().IsPlaying( strAnimName)  )
		{
			return true ;
		}


		return false ;
	}

}
