using UnityEngine;

/// <summary>
/// Scene root of the dungeon and town scenes (DHUIScene.DungeonManager). DHUIScene builds the pool,
/// player controller and sound manager; this class hands the UI events that PNGUIEventManager
/// reports (HUD buttons, joystick, scroll bars, sword messages) to the player controller.
/// </summary>
public class DHDungueonManager : DHUIScene
{
	public override void OnEventHandler(DHControl e)
	{
		switch (e.m_EventType)
		{
		case eEventType.BUTTON:
			m_PlayerController.OnButtonControl(e);
			break;
		case eEventType.JOYSTIC:
			m_PlayerController.OnJoysticControl(e);
			break;
		case eEventType.SCROLL_BAR:
			m_PlayerController.OnDragControl(e);
			break;
		case eEventType.EVENT_MESSAGE:
			m_PlayerController.OnEventMessage(e);
			break;
		}
	}
}
