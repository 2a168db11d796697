/*
 * Plays a short bloom flash on m_Camera and relays camera cues as notifications. OnThunderSnd
 * posts the thunder sound cue and starts the flash, and OnNextFrame posts CAMERA_FX_MOVE_END.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHTutorCameraAnim : MonoBehaviour 
{
	public GameObject m_Camera;

	void OnThunderSnd()
	{
		DHNotificationCenter.instance.PostNotification( "OnEventZoomInOut", eID.SND_THUNDER );

		StartCoroutine( "OnFXScreenFX" );
	}

	IEnumerator OnFXScreenFX()
	{
		m_Camera.GetComponent<DHBloomSimple>().enabled = true;

		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		// Two end-of-frame waits pass before the strength jumps to 1.8. It then drops to 0.5, and
		// bloom is disabled about 0.15 s later.
		m_Camera.GetComponent<DHBloomSimple>().strength = 1.8f;

		yield return new WaitForSeconds( 0.05f );

		m_Camera.GetComponent<DHBloomSimple>().strength = 0.5f;

		yield return new WaitForSeconds( 0.05f );
		
		m_Camera.GetComponent<DHBloomSimple>().strength = 0.5f;
		
		yield return new WaitForSeconds( 0.05f );
		
		m_Camera.GetComponent<DHBloomSimple>().enabled = false;
	}

	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnNextFrame()
	{
		DHNotificationCenter.instance.PostNotification( "OnInGameTalk", InGameTalk.CAMERA_FX_MOVE_END );
	}
}
