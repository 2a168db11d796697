/*
 * Trigger at the mission spot. On entry it sets g_bInsideMission and posts MISSSION_OPEN to the
 * zoom channel and the player. During an auto-move this happens only when the move targets the
 * mission spot. On exit it posts MISSIONT_CLOSE to the player. m_bFisttime records whether the
 * open messages were sent during the current visit.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoMission : MonoBehaviour
{
    /// <summary>
    /// Set when the open messages go out, and cleared on exit.
    /// </summary>
    bool m_bFisttime = false;

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            //평원마을존  
            SingltonBase<DHGlobal>.Instance.g_bInsideMission = true;
            MoveScene(true);
        }
    }

    /// <summary>
    /// While m_bFisttime is false, every stay step sets the inside flag to true and posts the close
    /// message to the player.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            if (m_bFisttime == false)
            {
                SingltonBase<DHGlobal>.Instance.g_bInsideMission = true;
                MoveScene(false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            //평원마을존
            m_bFisttime = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMission = false;
            MoveScene(false);
        }
    }

    void MoveScene(bool InbEnter)
    {
        if (InbEnter == true)
        {
            // With auto-move on and a different target, nothing is posted and m_bFisttime stays
            // false.
            if (SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget == true)
            {
                if (SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.MISSOIN)
                {
                    //평원마을존이나 그후에 일어날 상호작용
                    m_bFisttime = true;
                    DHNotificationCenter.instance.PostNotification(eID.OnEventZoomInOut.ToString(), eID.MISSSION_OPEN);
                    DHNotificationCenter.instance.PostNotification(eID.OnMessageToPlayer.ToString(), eID.MISSSION_OPEN);
                }
            }
            else
            {
                //평원마을존이나 그후에 일어날 상호작용
                m_bFisttime = true;
                DHNotificationCenter.instance.PostNotification(eID.OnEventZoomInOut.ToString(), eID.MISSSION_OPEN);
                DHNotificationCenter.instance.PostNotification(eID.OnMessageToPlayer.ToString(), eID.MISSSION_OPEN);
            }

        }
        else
        {
            // The close message goes only to the player.
            DHNotificationCenter.instance.PostNotification(eID.OnMessageToPlayer.ToString(), eID.MISSIONT_CLOSE);
        }
    }
}
