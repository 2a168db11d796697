/*
 * Enemy spawn point built on EFElementBase whose scene-view cube is red for a boss, otherwise
 * blue.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EFElement : EFElementBase
{
	public EFElement()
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
			Gizmos.color = Color.blue;
		}
		Gizmos.DrawCube(base.transform.position, new Vector3(1f, 1f, 1f));
	}
}
