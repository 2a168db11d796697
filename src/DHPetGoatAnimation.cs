/*
 * Fills six animation names from rows 1 to 6 of the pet animation table, reading its Goat column
 * and skipping row 0.
 */
using UnityEngine;

public class DHPetGoatAnimation : DHPetAnimationBase
{
    protected override void Initilize() {
        m_objAnimatonClip = gameObject;
        m_strPetAnimName  = null;
        m_strPetAnimName = new string[6];
        for (int i = 0; i < (m_strPetAnimName.Length); i++) {
            m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i + 1].Goat;
        }
    }
}
