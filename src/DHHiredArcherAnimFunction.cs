/*
 * Fires the hired archer's arrow from the right finger at the enemy its PetAIBase has selected,
 * aiming along the selected player's parent transform. Nothing is spawned in the menu scene.
 */
using UnityEngine;

public class DHHiredArcherAnimFunction : MonoBehaviour {

    public Transform    m_RightFinger; 
    public DHPoolBase   PoolManager;
    Transform m_Transform; 
    void Start()
    {
        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {            
            PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        // The component's own transform is cached; PetAIBase is looked up on it on each fire.
        m_Transform = transform;
    }
 
    void OnDefaultArrowFire(int iOn)
    {
        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {
            if (PoolManager == null) PoolManager = DHUIScene.DungeonManager.m_PoolManager;

            GameObject go = (GameObject)Instantiate(PoolManager.GetObjectList(eID.WP_HIRED_ARCHER_N01), m_RightFinger.position, Quaternion.identity);                    

            // Without a selected enemy the clone is still created but is never aimed or activated
            // here.
            if (m_Transform.GetComponent<PetAIBase>().OnSelectedEnemy() != null)
            {
                go.GetComponent<DHArcherFire>().SetDirection(DHUIScene.DungeonManager.m_SelectedPlayer.transform.parent.forward, DHUIScene.DungeonManager.m_SelectedPlayer.transform.parent.rotation, m_Transform.GetComponent<PetAIBase>().OnSelectedEnemy());                
                go.SetActive(true);
            }
        }
    }
}
