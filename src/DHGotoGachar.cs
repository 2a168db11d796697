/*
 * Trigger at the gacha spot. When the player enters or leaves, it sets g_bInsideGachar and calls
 * MoveScene, which posts notifications to open or close the gacha popup.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoGachar : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            //평원마을존  
            SingltonBase<DHGlobal>.Instance.g_bInsideGachar = true;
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
            SingltonBase<DHGlobal>.Instance.g_bInsideGachar = false;
            MoveScene(false);
        }
    }

    void MoveScene(bool InbEnter)
    {
        // Until tutor_town is saved as true, nothing is posted, although the inside flag is still
        // updated by the caller.
        if (TPlayerPrefs.GetBool("tutor_town", false) == false)
            return;

        if (InbEnter == true)
        {
            // When auto-moving toward the gacha spot, the player is sent RELEASE_KEY before the
            // popup messages go out.
            if (SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget == true)
            {
                if (SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.GACHAR)
                {
                    DHNotificationCenter.instance.PostNotification(eID.OnMessageToPlayer.ToString(), eID.RELEASE_KEY);
                }
            }

            DHNotificationCenter.instance.PostNotification(eID.OnMessageToUIManager.ToString(), eID.OPEN_GACHA_POPUP);
            DHNotificationCenter.instance.PostNotification(eID.OnMessageToPlayer.ToString(), eID.OPEN_GACHA_POPUP);
        }
        else
        {
            // Leaving only tells the UI manager to close the popup; the player gets no message.
            DHNotificationCenter.instance.PostNotification(eID.OnMessageToUIManager.ToString(), eID.CLOSE_GACHA_POPUP);
        }

    }
}
