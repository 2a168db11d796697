using UnityEngine;
using DungeonDLL;

/// <summary>
/// Base of the menu sound manager. It receives the "PLAYER_NOTIFICATION" messages posted by UI
/// code (a Noti_Player) and hands their event to ProcessPlayerEvent, and the "NortyBGM" message
/// (a bool) to NortyBGM.
/// </summary>
public class DHEvent : MonoBehaviour
{
	private void Awake()
	{
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.OnPlayerNotification), "PLAYER_NOTIFICATION");
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.NortyBGM), "NortyBGM");
	}

	private void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "PLAYER_NOTIFICATION");
		DHNotificationCenter.instance.RemoveObserver(this, "NortyBGM");
		this.OnDestroyExit();
	}

	private void OnPlayerNotification(object obj)
	{
		Noti_Player noti = (Noti_Player)obj;
		this.ProcessPlayerEvent(noti.playerEvent);
	}

	public virtual void ProcessPlayerEvent(DHPlayerEvent InEvent)
	{
	}

	public virtual void OnDestroyExit()
	{
	}

	protected virtual void NortyBGM(object InObj)
	{
	}
}
