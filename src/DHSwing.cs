using UnityEngine;

/// <summary>
/// Blood spray of a sword hit (FX_FOLLOW_BLOOD). It follows the enemy that was hit, at chest
/// height, sprayed away from the attacker and rolled to the side the blade came from (InSide is
/// -2 for the combo hands, 2 otherwise).
/// </summary>
public class DHSwing : MonoBehaviour
{
	public float m_fHeight = 1f;
	public float m_fRollPerSide = 15f;

	Transform m_Target;

	public void SetPostion(Transform InRoot, Transform InTarget, float InSide, eHAND InHand)
	{
		m_Target = InTarget;
		Vector3 direction = InTarget.position - InRoot.position;
		direction.y = 0f;
		if (direction.sqrMagnitude > 0f)
			transform.rotation = Quaternion.LookRotation(direction) * Quaternion.Euler(0f, 0f, InSide * m_fRollPerSide);
		FollowTarget();
	}

	void LateUpdate()
	{
		FollowTarget();
	}

	void FollowTarget()
	{
		if (m_Target == null)
			return;
		transform.position = m_Target.position + Vector3.up * m_fHeight;
	}
}
