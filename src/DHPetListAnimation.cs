/*
 * Loads six animation names for a saddled pet from rows 1–6 of the pet animation table, picking
 * the column by the pet type set in the inspector.
 */
using UnityEngine;
using DungeonDLL;

public class DHPetListAnimation : DHPetAnimationBase
{
	/// <summary>
	/// The default is BEAR, which has no case below and so gets the wolf_saddle names.
	/// </summary>
	public ePetType m_ePetType = ePetType.BEAR;

	protected override void Initilize()
	{
		m_objAnimatonClip	= gameObject;
		m_strPetAnimName	= null;
		m_strPetAnimName	= new string[6];
		for ( int i = 0; i < m_strPetAnimName.Length; i++ )
		{
			switch ( m_ePetType )
			{
			case ePetType.WOLF_SADDLE:	m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].wolf_saddle;		break;
			case ePetType.TIGER_SADDLE:	m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].tiger_saddle;	break;
			case ePetType.BOAR_SADDLE:	m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].boar_saddle;	break;
			case ePetType.RHINO_SADDLE:	m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].rhino_saddle;	break;
			case ePetType.HORSE_SADDLE:	m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].horse_saddle;	break;

			// Any type without its own case uses the wolf saddle column.
			default : m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].wolf_saddle; break;
			}
		}		
	}
}
