/*
 * Whenever an "enemy"-tagged collider enters, broadcasts "OnMsgToPvpPlayer" with this trigger's
 * position number.
 */
using UnityEngine;
using DungeonDLL;

public class BWPVPTrigger : MonoBehaviour
{
    public int m_position_num = 0;

	void OnTriggerEnter(Collider other)	
	{
        if (other.tag == "enemy")
        {
            DHNotificationCenter.instance.PostNotification("OnMsgToPvpPlayer", m_position_num);
        }
	}
}
