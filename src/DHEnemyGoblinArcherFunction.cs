/*
 * Spawns an enemy arrow from the goblin's left-hand transform toward the selected player when
 * OnDefaultArrowFire is invoked by name, while the player is alive. Start caches the pool and
 * player controller, and the fire method repeats those lookups if they are still null.
 */
using UnityEngine;

public class DHEnemyGoblinArcherFunction : MonoBehaviour
{
    public Transform m_LeftFinger;
    public DHPoolBase PoolManager;

    DHControlBase DhControlerBase;
    void Start()
    {
        PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        DhControlerBase = DHUIScene.DungeonManager.m_PlayerController;
    }

    //화살로 방향쏴줘야해
    void OnDefaultArrowFire(int iOn)
    {
        // Repeats the Start lookups in case the fire message arrives before Start has run.
        if (PoolManager == null)
        {
            PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        if (DhControlerBase == null)
        {
            DhControlerBase = DHUIScene.DungeonManager.m_PlayerController;
        }

        // No arrow is spawned once the player is dead.
        if (!DhControlerBase.m_bPlayerDead)
        {

            GameObject ArcherFX;
            // Instantiates a copy of the pooled arrow prefab, which is then placed at the finger
            // and activated.
            ArcherFX = (GameObject)(Instantiate(PoolManager.GetObjectList(eID.FX_ARROW_ENEMY), Vector3.zero, Quaternion.identity));
            ArcherFX.transform.position = m_LeftFinger.position;
            ArcherFX.transform.rotation = m_LeftFinger.rotation;
            ArcherFX.SetActive(true);
            // SetDirection aims from the arrow's current position, so it must come after the
            // position is set; this transform is passed as the shooter.
            ArcherFX.GetComponent<DHEnemyArcherFire>().SetDirection(m_LeftFinger.forward, DHUIScene.DungeonManager.m_SelectedPlayer.transform, transform);
        }
    }
}
