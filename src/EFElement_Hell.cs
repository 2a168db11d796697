/*
 * Same spawner as EFElementBase; its scene-view cube is red when m_bIamBoss is set, otherwise
 * green.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EFElement_Hell : EFElementBase
{
	public EFElement_Hell()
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
			Gizmos.color = Color.green;
		}
		Gizmos.DrawCube(base.transform.position, new Vector3(1f, 1f, 1f));
	}
}
