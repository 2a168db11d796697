/*
 * Declares a middle-boss enemy AI that adds no members to EnemyAIBase.
 */
using UnityEngine;
using DungeonDLL;

public class DHMiddleBossAI : EnemyAIBase 
{ 
}
