/*
 * Pet version of the equipment component. Changing a part first calls its own
 * removeCurrentEqument, which is empty here, then writes a debug line for a necklace or ring and
 * does nothing more for a weapon or any other part.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHPetEquipment : DHPlayerEquipBase
{
    public DHPetEquipment()
    {
    }
    override public void Initialize()
    {
        if (SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {
        }
    }

    override public void removeCurrentEqument(eParts IneParts = eParts.WEAPON,
                                                   int InPlayerType = 0)
    {


    }

    override public void OnChangeParts(eParts InPart,
                                  string strPartsName,
                                  string strNormalName,
                                  bool bInventory,
                                  int IniGrade,
                                  int IniZone,
                                  int player_type)
    {
        // Called with only the part, so the player type takes its default of 0.
        removeCurrentEqument(InPart);

        switch (InPart)
        {
            case eParts.WEAPON:
                {

                    break;
                }
            case eParts.NECKLARE:
                {
                    Debug.Log("pet NECKLARE ");
                    break;
                }
            case eParts.RING:
                {
                    Debug.Log("pet RING ");
                    break;
                }
        }
    }
}
