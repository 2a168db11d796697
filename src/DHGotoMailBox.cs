/*
 * Trigger at the mailbox. On entry it sets g_bInsideMailBox and posts MAIL_BOX_OPEN to the zoom
 * channel and the player. On exit it clears the flag and posts MAIL_BOX_CLOSE.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoMailBox : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            //평원마을존  
            SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = true;
            MoveScene(true);
        }
    }

    void OnTriggerStay(Collider other)
    {
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            //평원마을존
            SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = false;
            MoveScene(false);
        }
    }

    void MoveScene(bool InbEnter)
    {
        if (InbEnter == true)
        {
            DHNotificationCenter.instance.PostNotification(eID.OnEventZoomInOut.ToString(), eID.MAIL_BOX_OPEN);
            DHNotificationCenter.instance.PostNotification(eID.OnMessageToPlayer.ToString(), eID.MAIL_BOX_OPEN);
        }
        else
        {
            // The close message goes to the NPC channel, not to the channels that received the
            // open message.
            DHNotificationCenter.instance.PostNotification(eID.ONMessageToNPC.ToString(), eID.MAIL_BOX_CLOSE);
        }

    }
}
