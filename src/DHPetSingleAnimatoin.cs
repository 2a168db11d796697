/*
 * On start, plays the first four names in m_animation on the attached Animation component in an
 * endless loop, three seconds each. The array needs at least four entries, or the indexing throws.
 */
using UnityEngine;
using System.Collections;

public class DHPetSingleAnimatoin : MonoBehaviour
{
	private Transform m_transform;
	public string[] m_animation;

	private void Start()
	{
		m_transform = transform;
		StartCoroutine("AnimationPlay");
	}

	private void Update()
	{
	}

	private IEnumerator AnimationPlay()
	{
		while(true)
		{
			m_transform.GetComponent<Animation>().Play(m_animation[0]);
			yield return new WaitForSeconds(3);

			m_transform.GetComponent<Animation>().Play(m_animation[1]);
			yield return new WaitForSeconds(3);

			m_transform.GetComponent<Animation>().Play(m_animation[2]);
			yield return new WaitForSeconds(3);

			m_transform.GetComponent<Animation>().Play(m_animation[3]);
			yield return new WaitForSeconds(3);
		}
	}
}
