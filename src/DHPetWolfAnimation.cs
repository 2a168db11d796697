/*
 * Fills the six animation names for the wolf from rows 1 to 6 of the pet animation table's Wolf
 * column.
 */
using UnityEngine;

public class DHPetWolfAnimation : DHPetAnimationBase
{
	protected override void Initilize()
	{
		m_objAnimatonClip = base.gameObject;
		m_strPetAnimName = null;
		m_strPetAnimName = new string[6];
		int iLength = m_strPetAnimName.Length;
		for (int iAnim = 0; iAnim < iLength; iAnim++)
		{
			m_strPetAnimName[iAnim] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[iAnim + 1].Wolf;
		}
	}
}
