/*
 * Fills the pet animation-name table for this pet from the Velociraptor column of the shared CSV
 * animation table, for use by DHPetAnimationBase.
 */
using DungeonDLL;
using UnityEngine;

public class DHVeloSauriaAnimation : DHPetAnimationBase
{
    protected override void Initilize()
    {
        m_objAnimatonClip = gameObject;
        m_strPetAnimName = null;
        // Entry i takes row i + 1, so table rows 1 to 6 give names 0 to 5 and row 0 is not used.
        m_strPetAnimName = new string[]
		{
			DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[0 + 1].Velociraptor,
			DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[1 + 1].Velociraptor,
			DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[2 + 1].Velociraptor,
			DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[3 + 1].Velociraptor,
			DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[4 + 1].Velociraptor,
			DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[5 + 1].Velociraptor,
		};
    }
}
