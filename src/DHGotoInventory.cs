/*
 * Trigger at the inventory spot. On entry it sets g_bInsideInventory and posts WANT_TO_INVENTORY
 * to the player and the NPC, and also to the zoom channel when not auto-moving. On exit it posts
 * WANT_TO_INVENTORY_OUTSIDE. m_bFisttime records that the inside messages were sent during the
 * current visit.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoInventory : MonoBehaviour
{
    /// <summary>
    /// Set when the inside messages are posted, and cleared on exit.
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
            SingltonBase<DHGlobal>.Instance.g_bInsideInventory = true;
            MoveScene(true);
        }
    }

    /// <summary>
    /// On every stay step while m_bFisttime is false, this clears the inside flag and posts the
    /// outside messages. For example, this happens after auto-moving toward a different town spot,
    /// where entry posts nothing.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" )
        {
            if (m_bFisttime == false)
            {
                SingltonBase<DHGlobal>.Instance.g_bInsideInventory = false;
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

            SingltonBase<DHGlobal>.Instance.g_bInsideInventory = false;
            MoveScene(false);



        }
    }

    void MoveScene(bool InbEnter)
    {
        if (InbEnter == true)
        {

            // While auto-moving, messages go out only if the target is INVENTORY_SHOP, and the
            // zoom notification is not sent.
            if (SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget == true)
            {

                if (SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.INVENTORY_SHOP)
                {
                    m_bFisttime = true;

                    //튜토리얼인경우 무조건 다른건 다 사라짐                 
                    DHNotificationCenter.instance.PostNotification(eID.OnMessageToPlayer.ToString(), eID.WANT_TO_INVENTORY);
                    DHNotificationCenter.instance.PostNotification(eID.ONMessageToNPC.ToString(), eID.WANT_TO_INVENTORY);
                }
            }
            else
            {
                m_bFisttime = true;
                DHNotificationCenter.instance.PostNotification(eID.OnEventZoomInOut.ToString(), eID.WANT_TO_INVENTORY);
                DHNotificationCenter.instance.PostNotification(eID.OnMessageToPlayer.ToString(), eID.WANT_TO_INVENTORY);
                DHNotificationCenter.instance.PostNotification(eID.ONMessageToNPC.ToString(), eID.WANT_TO_INVENTORY);
            }          
        }
        else
        {
            // Leaving notifies the player and the NPC; the zoom channel gets nothing.
            DHNotificationCenter.instance.PostNotification(eID.OnMessageToPlayer.ToString(), eID.WANT_TO_INVENTORY_OUTSIDE);
            DHNotificationCenter.instance.PostNotification(eID.ONMessageToNPC.ToString(), eID.WANT_TO_INVENTORY_OUTSIDE);
        }

    }
}
