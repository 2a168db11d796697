/*
 * Spawns a skeleton archer's arrow, plus a separate launch effect, from the left-hand transform
 * when OnDefaultArrowFire is invoked by name, while the player is alive. The arrow is aimed at the
 * selected player, and its damage comes from the DHEnemy_Skeleton_Archer component on this same
 * GameObject. Start caches the pool, transform and player controller, and the fire method repeats
 * the pool and controller lookups if they are still null.
 */
using UnityEngine;

public class DHEnemySkeletonArcherFunction : MonoBehaviour
{
    public Transform m_LeftFinger;
    public DHPoolBase PoolManager;

    Transform m_Transform;
    DHControlBase DhControlerBase;
    void Start()
    {
        PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        m_Transform = transform;
        DhControlerBase = DHUIScene.DungeonManager.m_PlayerController;
    }

    //화살로 방향쏴줘야해
    void OnDefaultArrowFire(int iOn)
    {
        // This covers a fire call that comes before Start.
        if (PoolManager == null)
        {
            PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        if (DhControlerBase == null)
        {
            DhControlerBase = DHUIScene.DungeonManager.m_PlayerController;
        }

        if (!DhControlerBase.m_bPlayerDead)
        {

            GameObject ArcherFX;
            ArcherFX = (GameObject)(Instantiate(PoolManager.GetObjectList(eID.FX_ARROW_ENEMY), Vector3.zero, Quaternion.identity));
            ArcherFX.transform.position = m_LeftFinger.position;
            ArcherFX.transform.rotation = m_LeftFinger.rotation;
            ArcherFX.SetActive(true);

            GameObject ArcherEff_FX;
            // The launch effect is spawned at the same finger pose but is not linked to the arrow.
            ArcherEff_FX = (GameObject)(Instantiate(PoolManager.GetObjectList(eID.FX_ARCHER_BASE), Vector3.zero, Quaternion.identity));
            ArcherEff_FX.transform.position = m_LeftFinger.position;
            ArcherEff_FX.transform.rotation = m_LeftFinger.rotation;
            ArcherEff_FX.SetActive(true);
            // Aiming must follow positioning, because SetDirection measures from the arrow's
            // current position.
            ArcherFX.GetComponent<DHEnemyArcherFire>().SetDirection(m_LeftFinger.forward, DHUIScene.DungeonManager.m_SelectedPlayer.transform, transform);

            // Throws if this GameObject has no DHEnemy_Skeleton_Archer, since its distance damage
            // becomes the arrow's damage.
            ArcherFX.GetComponent<DHEnemyArcherFire>().SetDemage(m_Transform.GetComponent<DHEnemy_Skeleton_Archer>().m_DistanceDemage);

        }
    }
}
