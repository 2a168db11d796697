/*
 * Posts the OnAttackPlayer notification with true from OnLongSkill and false from
 * OnEnemyHitPlayerSkill; both methods are private, so they are reached by name through Unity
 * messaging.
 */
using DungeonDLL;
using UnityEngine;

public class DHBigBatFunction : MonoBehaviour
{
    private void OnDestroy()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnLongSkill()
    {
        DHNotificationCenter.instance.PostNotification("OnAttackPlayer", true);
    }

    private void OnEnemyHitPlayerSkill()
    {
        DHNotificationCenter.instance.PostNotification("OnAttackPlayer", false);
    }
}
