/*
 * Drives a lightning flash: it raises a sound event through the dungeon sound manager, then
 * briefly enables the DHBloomSimple component, raises its strength and turns it off again. The
 * first OnEnable only sets the flag, so a flash plays on later enables, or on the first one when
 * m_bDirectStartThunter is already set.
 */
using UnityEngine;
using System.Collections;

public class PNGMobileBloomControler : MonoBehaviour {


	public delegate void eIDDelegate(GameObject go,eID IneID);	

	public eIDDelegate	OnEventSound;		

	public DHBloomSimple m_DHBloomSimple;

	public bool m_bDirectStartThunter = false;

	void OnDestroy()
	{
		if(DHUIScene.DungeonManager!=null)		
		{	
			OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;	
		}
		
	}
	
	void OnEnable()
	{	
		// 씬이 만들어질때
		if(m_bDirectStartThunter)
		{	
			if(null != DHUIScene.DungeonManager)
			if(null != DHUIScene.DungeonManager.m_SoundManager)
			{
				// Subscribes only when no handler exists, so repeated enables do not stack the
				// same handler.
				if(OnEventSound == null)
				{	
					OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
				}

				PlayThunderSnd();
			}
		}	
		else
		{
			m_bDirectStartThunter = true;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayThunderSnd()
	{
		StartCoroutine("OnThunder");	
	}


	IEnumerator OnThunder()
	{	
		if(null !=DHUIScene.DungeonManager)
		if(null != DHUIScene.DungeonManager.m_SoundManager)
		if(null == OnEventSound)
		{	// 불러오기 전
			OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		}	

		OnEventSound(gameObject,eID.FX_THUNDER_SND);

		yield return new WaitForSeconds(0.023f);

		// The bloom is enabled first and its strength raised a frame later. It renders at 1.5 for
		// about 0.05 s, then at 0.5 for 0.05 s, before being disabled.
		m_DHBloomSimple.enabled = true;
		yield return new WaitForEndOfFrame();
		m_DHBloomSimple.strength = 1.5f;
		
		yield return new WaitForSeconds(0.05f);


		m_DHBloomSimple.strength = 0.5f;
		
		yield return new WaitForSeconds(0.05f);


		m_DHBloomSimple.enabled = false;
	}
}
