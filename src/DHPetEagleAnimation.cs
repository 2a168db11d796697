/*
 * Fills six pet animation names from table rows 1 to 6, Eagle column, with its own GameObject as
 * the clip owner.
 */
using UnityEngine;

public class DHPetEagleAnimation : DHPetAnimationBase 
{
	protected override void Initilize()
	{
		this.m_objAnimatonClip 				= this.gameObject;
		this.m_strPetAnimName 				= null;
		this.m_strPetAnimName 				= new string[6];
		for(int i = 0, j = this.m_strPetAnimName.Length; i < j; i++)
		{
			this.m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i + 1].Eagle;
		}
	}
}
