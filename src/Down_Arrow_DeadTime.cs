using UnityEngine;

/// <summary>
/// The archer's sky shot: a group of falling arrows (DHArcherFire_Down) that is destroyed after
/// deadTime like any DeadTime effect. In PvP the side that fired it decides what its arrows hit.
/// </summary>
public class Down_Arrow_DeadTime : DeadTime
{
	/// <summary>
	/// true when the PvP AI fired the shot, so its arrows hit the player.
	/// </summary>
	public void SetPvpMode(bool IamPvpAI)
	{
		foreach (DHArcherFire_Down arrow in GetComponentsInChildren<DHArcherFire_Down>(true))
		{
			arrow.SetPvpMode(IamPvpAI);
		}
	}
}
