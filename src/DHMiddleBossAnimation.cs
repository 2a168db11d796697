/*
 * Maps a middle boss's animation IDs to clip names read from the CSV animation table, then drives
 * the legacy Animation component on this GameObject by those names. Initialize picks the table
 * column from the enemy type and fills m_strEnemyArrayAnimName. Most other methods index that
 * array by an animation ID cast to int, so Initialize must run first; EnemyAnimation runs it when
 * needed.
 */
using UnityEngine;

public class DHMiddleBossAnimation : EnemyAnimationBase
{
	//애니메이션 이름들
	public string[] m_strEnemyArrayAnimName;
	
	public override void Initialize()
	{
		//적당한 모델을 타게팅 한다.
		m_objAnimatonClip = this.gameObject;
		
		//id 문자열 배열 캐싱
		m_strEnemyArrayAnimName = null;
		m_strEnemyArrayAnimName = new string[8];
		int nCount = m_strEnemyArrayAnimName.Length;
		// Reads the type from the first EnemyAnimationBase found on this object.
		EnemyType enemyType = GetComponent<EnemyAnimationBase>().m_EnemyType;
		
		//EnemeyAnimtionID.IDLE = 0, 엄밀히 따지면 0, 1, 2 인데 0이 들어왔을 때는 진입하지 않는다.
		for (int i=1; i<nCount+1; ++i)
		{
			// The enemy type picks one table column. Some types share a column: both reptile types
			// use one, and both twohead types use another.
			switch( enemyType )
			{
			case EnemyType.MIDDLE_BOSS_GOAT:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_GOAT;				
				break;
			case EnemyType.MIDDLE_BOSS_BAT:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_SKELETON;				
				break;
			case EnemyType.MIDDLE_BOSS_DEADMAN:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_DEADMAN;
				break;
				
			case EnemyType.MIDDLE_BOSS_GORDO:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_GORDO;
				break;
			case EnemyType.MIDDLE_NATURAL:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_NATURAL;
				break;
			case EnemyType.MIDDLE_MASKER:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_MASK;
				break;
			case EnemyType.MIDDEL_CYCLOPS:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_CYCLOP;
				break;
			case EnemyType.MIDDLE_REPTIL:
			case EnemyType.MIDDLE_REPTIL2:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_REPTIL;
				break;
				
			case EnemyType.MIDDLE_HELL_DOG:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].HELL_DOG;
				break;
			case EnemyType.MIDDLE_MAGMA_GREEN:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MAGMA_GREEN;
				break;
			case EnemyType.MIDDLE_MAGMA_BIG_RED:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MAGMA_BIG_RED;
				break;
			case EnemyType.MIDDLE_SHEREN:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].SHEREN;
				break;
			case EnemyType.MIDDLE_TWOHEAD_GREEN:
			case EnemyType.MIDDLE_TWOHEAD_RED:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].TWOHEAD;
				break;
			case EnemyType.MIDDLE_SPOIL_FAT:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].SPOIL_FAT;
				break;
			case EnemyType.MIDDLE_XIEZI:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].XIEZI;
				break;
			case EnemyType.MIDDLE_ABETH:
				m_strEnemyArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].ABETH;
				break;
			}
		}
	}
	
	public override EnemeyAnimtionID GetCurrentAnim()
	{
		return m_AnimCurrentID;
	}
	
	public override void EnemyAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE) //인자 없는 애니메이션 호출은 Idle
	{
		// The ID is stored before any check, so the current-ID methods report it even when its
		// clip is missing and nothing plays.
		m_AnimCurrentID = InAnimID;
		
		string strEnemy = null;
		
		if(m_objAnimatonClip == null)
		{
			Initialize();
		}
		
		//적에 속하는 몹을 선택한다.
		strEnemy = m_strEnemyArrayAnimName[ (int)m_AnimCurrentID ];
		
		// A clip that is already playing is left alone, so calling this every frame does not
		// restart the 0.2 s crossfade. A name with no clip is skipped without any message.
		if( !m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strEnemy) )
		{
			if( Exist( strEnemy ) )
			{
				m_objAnimatonClip.GetComponent<Animation>().CrossFade( strEnemy, 0.2f );
			}					
		}
	}
	
	public override void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID, float Inspeed)
	{
		//인자를 noraml로 세팅해야 한다.
		string strAnimName = m_strEnemyArrayAnimName[ (int)InAnimCurrentID ];
		
		// An entry equal to "n" is logged as an error and is never used as a clip name.
		if( strAnimName == "n" )
		{
			Debug.LogError("n 들어 왔다 버그 :" + InAnimCurrentID + "name:" + this.gameObject.name);
			return;
		}
		
		// Before Initialize has run, the speed change is dropped.
		if(m_objAnimatonClip != null)
		{
			m_objAnimatonClip.GetComponent<Animation>()[ strAnimName ].speed = Inspeed;				
		}
	}
	
	public override float GetAnimTime(EnemeyAnimtionID InAnimationCurrent)
	{		
		// Length in seconds of the clip for m_AnimCurrentID, the ID last passed to EnemyAnimation.
		return 	m_objAnimatonClip.GetComponent<Animation>()[m_strEnemyArrayAnimName[ (int)m_AnimCurrentID ]].length;
	}
	
	public override void PlayAnimation(string InAnimName)
	{
		// Takes a raw clip name and skips the ID table. It uses the same skip-if-playing rule and
		// 0.2 s crossfade as EnemyAnimation, but has no Exist check.
		if( !m_objAnimatonClip.GetComponent<Animation>().IsPlaying( InAnimName ) )
		{			
			m_objAnimatonClip.GetComponent<Animation>().CrossFade( InAnimName, 0.2f );
		}			
	}
	
	public override bool isPlay()
	{
		string str = m_strEnemyArrayAnimName[ (int)m_AnimCurrentID ];
		
		bool bFound = m_objAnimatonClip.GetComponent<Animation>().IsPlaying(str) ? true : false;
		
		return bFound;
	}
	
	public override void AnimationStop()
	{
		// Stops only the clip of the current ID.
		m_objAnimatonClip.GetComponent<Animation>().Stop( m_strEnemyArrayAnimName[ (int)m_AnimCurrentID ] );
	}
	
	public override void SetFullCurrentAnimatoin(float fRatio)
	{
		string strAnimName = m_strEnemyArrayAnimName[ (int)m_AnimCurrentID ];
		// Sets the blend weight of the current clip, for example 1 for full weight.
		m_objAnimatonClip.GetComponent<Animation>()[ strAnimName ].weight = fRatio;
	}
	
	public override float GetnormalizedTime()
	{
		string strAnimName = m_strEnemyArrayAnimName[ (int)m_AnimCurrentID ];
		// Playback position as a fraction of the clip length, for example 0.5 halfway through. It
		// can exceed 1 on looping clips.
		return m_objAnimatonClip.GetComponent<Animation>()[ strAnimName ].normalizedTime;
	}
	
	public override bool Exist(string InName)
	{
		// True when the component holds a clip with this exact name.
		bool bResult = m_objAnimatonClip.GetComponent<Animation>().GetClip(InName) != null ? true : false;	
		return bResult;
	}
	
	public override bool isPlayingNow(EnemeyAnimtionID InAnimatoinCurrent)
	{
		// Returns false rather than throwing if Initialize has not filled the array yet.
		if(m_strEnemyArrayAnimName == null)
		{
			return false;
		}
		else
		{
			string strName = m_strEnemyArrayAnimName[(int)InAnimatoinCurrent];		
			
			if( m_objAnimatonClip.GetComponent<Animation>().IsPlaying(strName) )
			{
				return true;
			}
		}
			
		return false;
		
	}
	
	
}
