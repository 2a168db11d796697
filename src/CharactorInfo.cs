/*
 * Holds a player's HP, experience, critical and level values in anti-cheat obscured types.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CharactorInfo
{
	public eID 	Player;
	public ObscuredFloat fHP;
	public ObscuredInt iEXP;
	public ObscuredFloat fCritical;
	public ObscuredInt iLevel;
}
