/*
 * Loads the lion's six animation names from rows 1–6 of the table's Lion column, starting past row
 * 0, and uses this object as the clip holder.
 */
using UnityEngine;
using DungeonDLL;

public class DHPetLionAnimation : DHPetAnimationBase
{
	protected override void Initilize()
	{
		m_objAnimatonClip	= gameObject;
		m_strPetAnimName	= null;
		m_strPetAnimName	= new string[6];
		for ( int i = 0; i < m_strPetAnimName.Length; i++ )
		{
			m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].Lion;
		}		
	}
}
