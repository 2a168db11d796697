/*
 * Same spawner as EFElementBase; its scene-view cube is red when m_bIamBoss is set, otherwise
 * cyan.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EFElement_Hero : EFElementBase
{
	public EFElement_Hero()
	{
	}

	private void OnDrawGizmos()
	{
		if (this.m_bIamBoss)
		{
			Gizmos.color = Color.red;
		}
		else
		{
			Gizmos.color = Color.cyan;
		}
		Gizmos.DrawCube(base.transform.position, new Vector3(1f, 1f, 1f));
	}
}
