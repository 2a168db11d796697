using UnityEngine;

/// <summary>
/// HP bar that floats over an enemy. The enemy sets itself as the target and the height of the bar
/// above its origin; the UISlider on the same object is filled by the enemy. Damage taken is shown
/// through the PNGNumEffect child.
/// </summary>
public class EnemyGauge : MonoBehaviour
{
	Transform	m_Target;
	float		m_fHeight = 1f;

	PNGNumEffect m_NumEffect;

	public void SetAddPosition(Transform InTarget)
	{
		m_Target = InTarget;
		FollowTarget();
	}

	/// <summary>
	/// Height above the target, in multiples of the target's height scale.
	/// </summary>
	public void SetGaugehieght(float InHeight)
	{
		m_fHeight = InHeight;
		FollowTarget();
	}

	public void OnShowDemageToUI(float InDamage, bool bCritical)
	{
		if (m_NumEffect == null)
		{
			PNGNumEffect[] effects = GetComponentsInChildren<PNGNumEffect>(true);
			if (effects.Length == 0)
				return;
			m_NumEffect = effects[0];
		}
		m_NumEffect.OnSetNumEffectByType((int)InDamage, bCritical ? PNGNumEffect.NumType.CRITICAL : PNGNumEffect.NumType.DAMAGE);
	}

	void LateUpdate()
	{
		FollowTarget();
	}

	void FollowTarget()
	{
		if (m_Target == null)
			return;
		transform.position = m_Target.position + Vector3.up * (m_fHeight * m_Target.lossyScale.y);
	}
}
