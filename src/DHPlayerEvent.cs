using UnityEngine;

/// <summary>
/// A UI or player event (button press, level up, sound switch) carried in Noti_Player on the
/// "PLAYER_NOTIFICATION" message; DHEvent subclasses act on it.
/// </summary>
public class DHPlayerEvent
{
	public enum Type
	{
		BUTTON_PRESS,
		EQUIPMENT_CHANGE_PRESS,
		EQUIPMENT_REINFORCE_PRESS,
		LEVELUP_Pet,
		LEVELUP_PET_DONE,
		LEVEL_UP,
		FX_SHOUT_ATTACK,
		THUNDER,
		WORLDMAP_ARROW,
		DRAG_GRIRD,
		BG_SOUND_ON_OFF,
		FX_SOUND_ON_OFF,
	}

	public Type m_Type;

	public static DHPlayerEvent Create(Type InType)
	{
		DHPlayerEvent playerEvent = new DHPlayerEvent();
		playerEvent.m_Type = InType;
		return playerEvent;
	}
}
