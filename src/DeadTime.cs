using UnityEngine;

/// <summary>
/// Destroys its object deadTime seconds after it is shown (stun and hit effects). The time may be
/// set after the object was made, as long as that happens before the next frame.
/// </summary>
public class DeadTime : MonoBehaviour
{
	public float deadTime = 1f;

	float m_fStartTime;

	void OnEnable()
	{
		m_fStartTime = Time.time;
	}

	void Update()
	{
		if (Time.time - m_fStartTime >= deadTime)
		{
			Destroy(gameObject);
		}
	}
}
