using UnityEngine;

/// <summary>
/// Spins its object around the Y axis at rotationSpeedY degrees per second (0 stops it).
/// </summary>
public class DHRotateThis : MonoBehaviour
{
	public float rotationSpeedY = 0f;

	void Update()
	{
		transform.rotation = transform.rotation * Quaternion.Euler(0f, rotationSpeedY * Time.deltaTime, 0f);
	}
}
