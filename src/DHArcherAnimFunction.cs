/*
 * Spawns the archer's default arrow effect at the right finger and aims it along the selected
 * player's parent transform toward the enemy returned by OnCloseEnemy. It does nothing in the menu
 * scene.
 */
using UnityEngine;

public class DHArcherAnimFunction : MonoBehaviour {

    public Transform m_RightFinger;
    public DHPoolBase   PoolManager;

    void Start()
    {
        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {
        	PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
    }

    void OnDefaultFire(int iOn)
    {
        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {
            // Fetches the pool again when Start left it unset.
            if (PoolManager == null) PoolManager = DHUIScene.DungeonManager.m_PoolManager;

            GameObject go = (GameObject)Instantiate(PoolManager.GetObjectList(eID.FX_ARROW_ARCHER), m_RightFinger.position, Quaternion.identity);
            // The direction is set while the clone is still inactive, and it is activated on the
            // next line.
            go.GetComponent<DHArcherFire>().SetDirection(DHUIScene.DungeonManager.m_SelectedPlayer.transform.parent.forward, DHUIScene.DungeonManager.m_SelectedPlayer.transform.parent.rotation, DHUIScene.DungeonManager.m_PlayerController.OnCloseEnemy());
            go.SetActive(true);
        }
    }
	// Update is called once per frame
	void Update ()
    {

	}
}
