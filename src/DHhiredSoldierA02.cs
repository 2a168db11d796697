/*
 * Pet AI type that adds nothing beyond PetAIBase.
 */
using UnityEngine;

public class DHhiredSoldierA02 : PetAIBase
{
    public DHhiredSoldierA02()
    {
    }
}
