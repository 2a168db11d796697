/*
 * Fills the boar's six animation names from rows 1 to 6 of the pet animation table's Boar column;
 * row 0 is never read.
 */
using UnityEngine;

public class DHPetBoarAnimation : DHPetAnimationBase
{
	protected override void Initilize()
	{
		this.m_objAnimatonClip = base.gameObject;
		this.m_strPetAnimName = null;
		this.m_strPetAnimName = new string[6];
		int iAnimationMax = this.m_strPetAnimName.Length;
		for (int i = 0; i < iAnimationMax; i++)
		{
			this.m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i + 1].Boar;
		}
	}
}
