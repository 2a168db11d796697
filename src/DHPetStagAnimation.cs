/*
 * Loads six clip names from rows 1 to 6 of the pet animation table (skipping row 0), using its
 * Stag column.
 */
using UnityEngine;

public class DHPetStagAnimation : DHPetAnimationBase
{
	protected override void Initilize()
	{
		m_objAnimatonClip = this.gameObject;
		m_strPetAnimName = null;
		m_strPetAnimName = new string [6];
		
		for (int index = 0, count = m_strPetAnimName.Length; index < count; ++index)
		{
			m_strPetAnimName[index] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable [index+1].Stag;
		}
	}
}
