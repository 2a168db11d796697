/*
 * Lowers the object's local height after spawning, with a smaller drop in menu and lobby modes
 * than in play.
 */
using UnityEngine;

public class DhPetSeatUp : MonoBehaviour
{
    private void Start()
    {
        // Runs the adjustment 0.01 s later rather than in Start itself.
        Invoke("OnSeatUp", 0.010f);
    }

    private void OnSeatUp()
    {
        // EXPLORE_LOBBY is not in this list, so that mode gets the -0.6 height.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TITLE_SCREEN ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -0.4f, transform.localPosition.z);
        }
        else
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -0.6f, transform.localPosition.z);
        }
    }
}
