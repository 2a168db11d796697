/*
 * Hides the Renderer on m_Target while a collider tagged Player is inside this trigger, shows it
 * again on exit, and marks the trigger with a green scene-view cube.
 */
using UnityEngine;

public class DHHideObject : MonoBehaviour
{
	public Transform m_Target;

	public DHHideObject()
	{
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawCube(base.transform.position, new Vector3(1f, 1f, 1f));
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
		{
			this.m_Target.GetComponent<Renderer>().enabled = false;
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.tag == "Player")
		{
			this.m_Target.GetComponent<Renderer>().enabled = true;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
