/*
 * Places one obstacle, chosen by m_eEquipOstacle, at this object's position. Start fills
 * PoolManager from the dungeon manager when it was left empty. OnObtableCreate then clones the
 * matching pool template, scaling THRON to 1.2 and setting the others to 1. It works apart from
 * the enemy spawners and draws a yellow scene-view cube.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class EFElement_Hard : MonoBehaviour
{
	public DHPoolBase PoolManager;

	public eEquipOstacle m_eEquipOstacle;

	public EFElement_Hard()
	{
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawCube(base.transform.position, new Vector3(1f, 1f, 1f));
	}

	protected void OnIntialize()
	{
		if (this.PoolManager == null && DHUIScene.DungeonManager != null)
		{
			this.PoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
	}

	public GameObject OnObtableCreate()
	{
		GameObject objObstacle = null;
		// An m_eEquipOstacle value with no case here returns null and creates nothing; the clones
		// made here are not activated by this method.
		switch (this.m_eEquipOstacle)
		{
			case eEquipOstacle.THRON:
			{
				objObstacle = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.HARD_EQUIP_THORN), base.transform.position, Quaternion.identity);
				objObstacle.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				break;
			}
			case eEquipOstacle.MOVE_FIRE:
			{
				objObstacle = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.HARD_EQUIP_MOVE_FIRE), base.transform.position, Quaternion.identity);
				objObstacle.transform.localScale = Vector3.one;
				break;
			}
			case eEquipOstacle.MOVE_FIRE_BLUE:
			{
				objObstacle = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.HARD_EQUIP_MOVE_FIRE_BLUE), base.transform.position, Quaternion.identity);
				objObstacle.transform.localScale = Vector3.one;
				break;
			}
			case eEquipOstacle.ARROW_BOWL:
			{
				objObstacle = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.HARD_EQUIP_ARROW_BOW), base.transform.position, Quaternion.identity);
				objObstacle.transform.localScale = Vector3.one;
				break;
			}
		}
		return objObstacle;
	}

	private void Start()
	{
		this.OnIntialize();
	}
}
