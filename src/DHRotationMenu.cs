using UnityEngine;

/// <summary>
/// Turns the hero model shown in a menu (lobby, visited player) around its Y axis while the screen
/// is dragged sideways.
/// </summary>
public class DHRotationMenu : MonoBehaviour
{
	public GameObject m_oStand;

	/// <summary>
	/// Degrees turned per pixel dragged.
	/// </summary>
	public float m_fRotateSpeed = 0.5f;

	float m_fLastMouseX;

	void Update()
	{
		if (m_oStand == null)
			return;
		if (Input.GetMouseButtonDown(0))
		{
			m_fLastMouseX = Input.mousePosition.x;
		}
		else if (Input.GetMouseButton(0))
		{
			float fDelta = Input.mousePosition.x - m_fLastMouseX;
			m_fLastMouseX = Input.mousePosition.x;
			m_oStand.transform.rotation = m_oStand.transform.rotation * Quaternion.Euler(0f, -fDelta * m_fRotateSpeed, 0f);
		}
	}
}
