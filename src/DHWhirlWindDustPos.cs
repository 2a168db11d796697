using UnityEngine;

/// <summary>
/// Dust of the whirlwind skill. While the spin runs it stays under the spinning hero at the height
/// it had when the spin started, whatever the hero's own height does; SetEnd lets it go.
/// </summary>
public class DHWhirlWindDustPos : MonoBehaviour
{
	bool	m_bWorking;
	float	m_fGroundY;

	public void SetStart()
	{
		m_bWorking = true;
		m_fGroundY = transform.position.y;
	}

	public void SetEnd()
	{
		m_bWorking = false;
	}

	void LateUpdate()
	{
		if (!m_bWorking)
			return;
		Vector3 pos = transform.position;
		transform.position = new Vector3(pos.x, m_fGroundY, pos.z);
	}
}
