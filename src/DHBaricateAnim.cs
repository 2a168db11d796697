using UnityEngine;

/// <summary>
/// Barricade of an enemy factory (EPFactory): plays its closing animation when the factory shuts
/// down.
/// </summary>
public class DHBaricateAnim : MonoBehaviour
{
	public void SetPlayAnim()
	{
		Animation anim = GetComponent<Animation>();
		if (anim != null)
			anim.Play();
	}
}
