/*
 * Flashes a bloom effect at growing intervals while the game is in Market mode, posting a THUNDER
 * player event before each flash. Start launches the IEthunderTime coroutine, which needs a
 * DHBloomSimple component on the same GameObject.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class LobbyThunder : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine("IEthunderTime");
	}
	
    IEnumerator IEthunderTime()
    {
        float fDealyAddtime = 0;
        float fTotalTime = 5;

        // The mode is checked only at the top of the loop, so a cycle that is already waiting
        // still finishes its flash after the mode changes.
        while (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.Market)
        {
            // The waits grow as 5, 10, 20 and then 35 s, because fDealyAddtime rises by 5 after
            // each wait.
            fTotalTime += fDealyAddtime;
            yield return new WaitForSeconds(fTotalTime);

            OnSendMessageToEventProcess(DHPlayerEvent.Type.THUNDER);

            fDealyAddtime += 5;

            gameObject.GetComponent<DHBloomSimple>().enabled = true;
            yield return new WaitForEndOfFrame();
            // Two frames pass with bloom enabled before the strength is raised.
            yield return new WaitForEndOfFrame();
            gameObject.GetComponent<DHBloomSimple>().strength = 1.8f;

            yield return new WaitForSeconds(0.05f);

            gameObject.GetComponent<DHBloomSimple>().strength = 0.5f;

            yield return new WaitForSeconds(0.05f);
            gameObject.GetComponent<DHBloomSimple>().strength = 0.5f;

            yield return new WaitForSeconds(0.05f);

            gameObject.GetComponent<DHBloomSimple>().enabled = false;
        }
    }

    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player _noti_Player = new Noti_Player();
        _noti_Player.player = gameObject;
        _noti_Player.playerEvent = DHPlayerEvent.Create(EventType);
        // Posts the event under the name PLAYER_NOTIFICATION, with this GameObject as the player.
        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", _noti_Player);
    }
}
