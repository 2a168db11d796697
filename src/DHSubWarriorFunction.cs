/*
 * Converts an int into an OnSubWarriorSwing notification: true when positive, false for zero or
 * less.
 */
using DungeonDLL;
using UnityEngine;

public class DHSubWarriorFunction : MonoBehaviour
{
	private void OnSubWarriorAttackOnOff(int iOn)
	{
		if (iOn > 0)
		{
			DHNotificationCenter.instance.PostNotification("OnSubWarriorSwing", true);
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnSubWarriorSwing", false);
		}
	}
}
