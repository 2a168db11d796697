/*
 * Shows a damage number that fades out. SetDemagePoint starts a coroutine that writes the value
 * with one decimal, then lowers the label's alpha from 1 to 0 over one second.
 */
using UnityEngine;
using System.Collections;

using DungeonDLL;

public class DHCritical : MonoBehaviour
{
	public UILabel m_UIDemage;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void SetDemagePoint(float InDemage)
	{
		StartCoroutine("IEShowPoint", InDemage);
	}

	IEnumerator IEShowPoint(float InDemage)
	{
		// The format always shows at least one whole digit and one decimal: 12.345 becomes 12.3
		// and 0.04 becomes 0.0.
		m_UIDemage .text = string.Format ("{0:#0.0}", InDemage);
		float  fTime = Time.time + 1;
		float ftd = 0;
		float fAlpha = 1;
		
		m_UIDemage.color = new Color (1, 1, 1, 1);

		while(fTime - Time.time > 0)
		{
			fAlpha = Mathf.Lerp(1, 0, ftd += Time.deltaTime);
			m_UIDemage.color = new Color (1, 1, 1, fAlpha);
			yield return new WaitForEndOfFrame();
		}
	}
}
