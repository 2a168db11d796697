/*
 * Fills this pet's animation name table, one entry per PetAnimatoin value before _NOT_CHANGE_,
 * from CSV data.
 */
using UnityEngine;

public class DHTyannoSauriaAnimation : DHPetAnimationBase 
{
	
	protected override void Initilize()
	{
		m_objAnimatonClip 		 = this.gameObject;
		m_strPetAnimName 			= null;
		m_strPetAnimName 			= new string[(int)PetAnimatoin._NOT_CHANGE_];
		for (int i = m_strPetAnimName.Length, j = 0; j < i; j++)
		{
			// Table rows are read offset by one.
			m_strPetAnimName[j] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[j + 1].Tyannosaurus;
		}
	}	
}
