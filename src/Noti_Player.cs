using UnityEngine;

/// <summary>
/// Payload of the "PLAYER_NOTIFICATION" message: the sending object and its event.
/// </summary>
public class Noti_Player
{
	public GameObject		player;
	public DHPlayerEvent	playerEvent;
}
