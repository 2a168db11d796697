/*
 * Plays a one-shot expanding wave: on Start the object is shown, grown from scale 1 to a maximum
 * chosen by its m_eid, then hidden and shrunk to zero.
 */
using UnityEngine;
using System.Collections;

public class DHWave : MonoBehaviour 
{		
	public eID m_eid;
	Transform m_transoform;
	
	void Start ()
	{	
		m_transoform = transform;
		StartCoroutine("OnIEStartHalfHeat");
	}
	
	IEnumerator OnIEStartHalfHeat()
	{	
		m_transoform.localScale = Vector3.zero;

		float	ft = 0.0f;
		float   fLerpScale = 0.0f;
		float fTime = Time.time + 1.0f;
		transform.GetComponent<Renderer>().enabled= true;
		float fMaxScale =2.5f;
		float fAddMulti = 1.0f;

		// Each case pairs a duration with a lerp speed whose product is 1, for example 0.25 s
		// times 4, so the scale reaches its maximum just as time runs out. The defaults set above
		// are always replaced.
		switch(m_eid)
		{
		case eID.HEAT_WAVE_TREMOR:
			fMaxScale =10.0f;
			fTime = Time.time + 0.25f;
			fAddMulti = 4.0f;
			break;
		case eID.HALF_HEAT_WAVE:
			fMaxScale =3.5f;
			fTime = Time.time + 0.25f;
			fAddMulti = 4.0f;
			break;
		default:
			fMaxScale =5.0f;
			fTime = Time.time + 0.5f;
			fAddMulti = 2.0f;
			break;
		}
		
		while(fTime - Time.time > 0.0f)
		{				  
			fLerpScale =  Mathf.Lerp(1f,fMaxScale, ft+=Time.deltaTime * fAddMulti);			
			m_transoform.localScale = new Vector3(fLerpScale,fLerpScale,fLerpScale);
			yield return new WaitForEndOfFrame();
		}
		m_transoform.localScale = Vector3.zero;
		transform.GetComponent<Renderer>().enabled= false;
	}
	
}
