using UnityEngine;
using System.Collections;

/// <summary>
/// Number effect shown over the HUD or an enemy (damage, critical damage, level-up bonus). It is
/// shown with the number and hides itself after m_fShowTime.
/// </summary>
public class PNGNumEffect : MonoBehaviour
{
	public enum NumType
	{
		DAMAGE,
		CRITICAL,
		LELVEL_UP,
	}

	public UILabel	m_uiNumber;
	public float	m_fShowTime = 1f;

	public void OnSetNumEffectByType(int InNum, NumType InType)
	{
		gameObject.SetActive(true);
		switch (InType)
		{
			case NumType.DAMAGE:
				m_uiNumber.text  = InNum.ToString();
				m_uiNumber.color = Color.white;
				break;
			case NumType.CRITICAL:
				m_uiNumber.text  = InNum.ToString();
				m_uiNumber.color = Color.red;
				break;
			case NumType.LELVEL_UP:
				m_uiNumber.text  = "+" + InNum;
				m_uiNumber.color = Color.yellow;
				break;
		}
		StopCoroutine("IEHide");
		StartCoroutine("IEHide");
	}

	IEnumerator IEHide()
	{
		yield return new WaitForSeconds(m_fShowTime);
		gameObject.SetActive(false);
	}
}
