/*
 * Posts OnStartShowAnimation with the string "NULL" when OnChangeShader is invoked by name.
 */
using DungeonDLL;
using UnityEngine;

public class DHBossShowAnimation : MonoBehaviour
{
    private void OnChangeShader()
    {
        DHNotificationCenter.instance.PostNotification("OnStartShowAnimation", "NULL");
    }
}
