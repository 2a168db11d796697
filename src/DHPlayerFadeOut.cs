using UnityEngine;
using System.Collections;

/// <summary>
/// Afterimage of the hero: added to a copy of the hero's model, it switches every material to the
/// given ghost shader, fades the copy out and destroys it.
/// </summary>
public class DHPlayerFadeOut : MonoBehaviour
{
	public float m_fFadeTime = 0.5f;

	Renderer[] m_Renderers;

	public void StartFadeInOut(Shader InShader)
	{
		m_Renderers = GetComponentsInChildren<Renderer>();
		foreach (Renderer render in m_Renderers)
		{
			foreach (Material mat in render.materials)
			{
				mat.shader = InShader;
			}
		}
		StartCoroutine("IEFadeOut");
	}

	IEnumerator IEFadeOut()
	{
		float ft = 0f;
		while (ft < 1f)
		{
			ft += Time.deltaTime / m_fFadeTime;
			float fAlpha = Mathf.Lerp(1f, 0f, ft);
			foreach (Renderer render in m_Renderers)
			{
				foreach (Material mat in render.materials)
				{
					mat.SetColor("_RimColor", new Color(1f, 1f, 1f, fAlpha));
				}
			}
			yield return new WaitForEndOfFrame();
		}
		Destroy(gameObject);
	}
}
