/*
 * Loops a legacy Animation component through a fixed cycle: about 2 seconds of the idle clip, then
 * about 1 second of the attack clip, then a 0.5-second pause. Start launches the coroutine, and
 * OnDestroy clears the flag that lets the loop end.
 */
using UnityEngine;
using System.Collections;

public class BWChapterAnimation : MonoBehaviour {

	bool bWorking;
	public string attack = "atk01";
	public string idle = "idle01";
	// Use this for initialization
	void Start () {
		bWorking = true;
		StartCoroutine( "OnAnimation" );
	}

	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator OnAnimation()
	{
		yield return new WaitForEndOfFrame();

		float ftime = Time.time + 2.0f;

		while( bWorking )
		{
			ftime = Time.time + 2.0f;
			while( ftime - Time.time > 0 )
			{
				// Replaying only when the clip has stopped lets a short clip repeat within its
				// time window.
				if( GetComponent<Animation>().IsPlaying( idle ) == false )
				{
					GetComponent<Animation>().Play( idle );
				}
				yield return new WaitForEndOfFrame();
			}

			ftime = Time.time + 1.0f;
			while( ftime - Time.time > 0 )
			{
				if( GetComponent<Animation>().IsPlaying( attack ) == false )
				{
					GetComponent<Animation>().Play( attack );
				}
				yield return new WaitForEndOfFrame();
			}

			yield return new WaitForSeconds( 0.5f );

		}

	}


	void OnDestroy()
	{
		bWorking = false;
	}
}
