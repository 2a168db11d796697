/*
 * Fills the bear's six animation names from rows 1 to 6 of the Bear column in the pet animation
 * table, skipping row 0.
 */
using UnityEngine;

public class DHPetBearAnimation : DHPetAnimationBase
{    
    protected override void Initilize()
    {
        m_objAnimatonClip = gameObject;
        m_strPetAnimName = null;
        m_strPetAnimName = new string[6];
        int iAnimationMax = m_strPetAnimName.Length;

        for (int i = 0; i < iAnimationMax; i++)
        {
            m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i + 1].Bear;
        }
    }
}
