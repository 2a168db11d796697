/*
 * Item-shop entrance trigger that copies the Player's presence into g_bInsideItemShop and tells
 * the camera, player and NPC about entering or leaving. Until the "tutor_town" pref is true,
 * m_bOnceTimePass holds back the enter notifications after the first visit.
 */
using UnityEngine;
using DungeonDLL;
public class DHGotoShop : MonoBehaviour {

    /// <summary>
    /// Set on exit while the town tutorial is unfinished; the next entry then skips its
    /// notifications and clears it.
    /// </summary>
    bool m_bOnceTimePass;

    // Use this for initialization
    void Start()
    {
        m_bOnceTimePass = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = true;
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
            SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = false;
            DHGlobal.m_bJustBackOut = false;
            MoveScene(false);
        }
    }

    void MoveScene(bool InbEnter)
    {
        if (InbEnter)
        {
            // Trace with the tutorial unfinished: the first entry posts because the flag is false,
            // and its exit sets the flag. The next entry skips and clears it, and the following
            // exit sets it again, so only the first entry after Start posts.
            if (TPlayerPrefs.GetBool("tutor_town", false) || !m_bOnceTimePass)
            {
                DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WANT_TO_SHOP);
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WANT_TO_SHOP);
                DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_SHOP);
            }
            else
            {
                m_bOnceTimePass = false;
            }
        }
        else
        {
            DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_SHOP_OUTSIDE);
            if (!TPlayerPrefs.GetBool("tutor_town", false))
            {
                m_bOnceTimePass = true;
            }
        }
    }
}
