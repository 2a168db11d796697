/*
 * Acts as the loading screen between scenes. Start resets time scale, then sets a background
 * texture and a tip label for the target scene named in DHGlobal.m_LoadingSceneName, and starts an
 * async load of that scene. While it loads, LateUpdate spins two loading sprites in opposite
 * directions and Fade pulses the loading text's alpha. Scenes in chapters 1–3 show a fixed
 * per-stage tip until the stage has a saved best score above zero. All other chapter scenes, the
 * town and the default case show a random tip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DungeonDLL;

public class DHLoaderScene : MonoBehaviour
{
//
	public GameObject			m_sprLoagding;
	/// <summary>
	/// Spun backwards at half the speed of m_sprLoagding in LateUpdate.
	/// </summary>
	public GameObject			m_sprbgLoading;
	AsyncOperation				loader;
	public UISprite				m_LoadingText;
	/// <summary>
	/// Rotation angle in degrees, decreased every frame and wrapped back to 360 once it drops below
	/// zero.
	/// </summary>
	float						fLoadingCircle;
	/// <summary>
	/// Progress of the current fade half-cycle, from 0 to 1.
	/// </summary>
	float						ft;
	float						fAlpha;
	/// <summary>
	/// True while the text fades out, false while it fades in. It starts false, so the first pass
	/// fades in from alpha 0.
	/// </summary>
	bool						bOrder;
	public GameObject			m_LoaderBg;
	public UILabel 				m_GameTip;

	DHLoagingTipLoadText		m_dhLoagingTipLoadText;

	void Awake(){
	}

	//---------------------------------------------------------//
	//
	void OnDestroy(){
	}
	/// START FUNCTION
	void Start ()
	{
		fLoadingCircle = 0.0f;
		// Clears every pending notification before the next scene is set up.
		DHNotificationCenter.instance.ClearAll();
		

		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerShow();
		m_dhLoagingTipLoadText = GetComponent< DHLoagingTipLoadText >();
		OnInitialize();
		// The load is started after OnInitialize has restored timeScale. LoadScene's
		// WaitForSeconds runs on scaled time, so a scale of 0 would stall it.
		StartCoroutine(LoadScene(DHGlobal.m_LoadingSceneName));

		OnDestroyUISound();
		
	}

	public void OnDestroyUISound()
	{
		// Found by object name, so an object with exactly this name must exist for it to be
		// removed.
		GameObject uiSound = GameObject.Find("UISoundManager");
		
		if( uiSound != null )
		{
			Destroy(uiSound);
		}
		
		SingltonBase<DHGlobal>.Instance.g_bMenuScene	= false;
	}

	int CheckPassScene_String(string InStr)
	{
		// Builds the score key from the last three characters of the scene name. "DHChapter2_5"
		// gives "2_5". A leading '0', as in "DHChapter10_1" → "0_1", becomes "10_1".
		string Number =	InStr.Substring(InStr.Length-3, 3);
		if( Number.Substring(Number.Length-3, 1) == "0")
		{
			Number= "1" + Number;
		}
		// Reads "max_normal_score" plus that suffix, defaulting to 0. For "DHChapter2_5" the key
		// is "max_normal_score2_5".
		int returnValue = TPlayerPrefs.GetInt( "max_normal_score"+Number, 0 );
		
		if( DHGlobal.g_CurrentPlayerIndex !=PLAYER.WARRIOR)
		{
			// Non-warrior characters have their own key, with "_" and the numeric player index
			// added. Index 2 gives "max_normal_score2_5_2".
			returnValue = TPlayerPrefs.GetInt( "max_normal_score" + Number+ "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
		}

		return returnValue;
	}
	
	void OnInitialize()
	{
		if( Time.timeScale < 1.0f )
		{
			Debug.LogWarning( "TimeScale Zero");
			Time.timeScale	= 1.0f;
		}

		// Integer Range excludes the upper bound, so the random tip index is 1 through 21.
		int iRanTip		= Random.Range( 1 , 22 );

		switch(DHGlobal.m_LoadingSceneName)
		{
		case "DHChapter1_1":
		case "DHChapter1_2":
		case "DHChapter1_3":
		case "DHChapter1_4":
		case "DHChapter1_5":
		case "DHChapter1_6":
		case "DHChapter1_7":
		case "DHChapter1_8":
		case "DHChapter1_9":	
			{
				// Every chapter case sets a 512×288 background. The boss, town and default cases
				// use larger sizes.
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "oldtown_loading" );
				m_LoaderBg.GetComponent<UITexture>().width			= 512;
				m_LoaderBg.GetComponent<UITexture>().height			= 288;

				// Once the stage has a positive best score, the random tip replaces the stage's
				// fixed tip.
				if( CheckPassScene_String( DHGlobal.m_LoadingSceneName ) > 0 )
				{
					m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );
				}
				else
				{
					switch( DHGlobal.m_LoadingSceneName)
					{
					case "DHChapter1_1":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_1);	break;
					case "DHChapter1_2":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_2);	break;
					case "DHChapter1_3":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_3);	break;
					case "DHChapter1_4":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_4);	break;
					case "DHChapter1_5":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_5);	break;
					case "DHChapter1_6":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_6);	break;
					case "DHChapter1_7":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_7);	break;
					case "DHChapter1_8":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_8);	break;
					case "DHChapter1_9":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_9);	break;
					}
				}
			}
			break;

		case "DHChapter6_1":
		case "DHChapter6_2":
		case "DHChapter6_3":
		case "DHChapter6_4":
		case "DHChapter6_5":
		case "DHChapter6_6":
		case "DHChapter6_7":
		case "DHChapter6_8":
		case "DHChapter6_9":	
			{
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "oldtown_loading" );
				m_LoaderBg.GetComponent<UITexture>().width			= 512;
				m_LoaderBg.GetComponent<UITexture>().height			= 288;
				// Chapter 6 shares chapter 1's background but always shows a random tip.
				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );
			}
			break;

		case "DHChapter2_1":
		case "DHChapter2_2":
		case "DHChapter2_3":
		case "DHChapter2_4":
		case "DHChapter2_5":
		case "DHChapter2_6":
		case "DHChapter2_7":
		case "DHChapter2_8":
		case "DHChapter2_9":	
			{
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "catacomb_loading" );
				m_LoaderBg.GetComponent<UITexture>().width			= 512;
				m_LoaderBg.GetComponent<UITexture>().height			= 288;

				if( CheckPassScene_String( DHGlobal.m_LoadingSceneName ) > 0 )
				{
					m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );
				}
				else
				{
					switch( DHGlobal.m_LoadingSceneName)
					{
					case "DHChapter2_1":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_10);	break;
					case "DHChapter2_2":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_11);	break;
					case "DHChapter2_3":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_12);	break;
					case "DHChapter2_4":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_13);	break;
					case "DHChapter2_5":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_14);	break;
					case "DHChapter2_6":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_15);	break;
					case "DHChapter2_7":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_16);	break;
					case "DHChapter2_8":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_17);	break;
					case "DHChapter2_9":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_18);	break;
					}
				}
			}
			break;

		case "DHChapter7_1":
		case "DHChapter7_2":
		case "DHChapter7_3":
		case "DHChapter7_4":
		case "DHChapter7_5":
		case "DHChapter7_6":
		case "DHChapter7_7":
		case "DHChapter7_8":
		case "DHChapter7_9":	
			{
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "catacomb_loading" );
				m_LoaderBg.GetComponent<UITexture>().width			= 512;
				m_LoaderBg.GetComponent<UITexture>().height			= 288;
				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );
			}
			break;

		case "DHChapter3_1":
		case "DHChapter3_2":
		case "DHChapter3_3":
		case "DHChapter3_4":
		case "DHChapter3_5":
		case "DHChapter3_6":
		case "DHChapter3_7":
		case "DHChapter3_8":
		case "DHChapter3_9":	
			{
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "graveyard_loading" );
				m_LoaderBg.GetComponent<UITexture>().width			= 512;
				m_LoaderBg.GetComponent<UITexture>().height			= 288;

				if( CheckPassScene_String( DHGlobal.m_LoadingSceneName ) > 0 )
				{
					m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );
				}
				else
				{
					switch ( DHGlobal.m_LoadingSceneName )
					{
					case "DHChapter3_1":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_19);	break;
					case "DHChapter3_2":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_20);	break;
					case "DHChapter3_3":	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_21);	break;
					case "DHChapter3_4" :	m_GameTip.text = m_dhLoagingTipLoadText.GetList( eLoadingTip.CH_22);	break;
					// Stages 3_5 through 3_9 have no fixed tip, so they fall back to a random one
					// even before the stage is cleared.
					default:				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );					
											break;
					}
				}
			}
			break;

		case "DHChapter8_1":
		case "DHChapter8_2":
		case "DHChapter8_3":
		case "DHChapter8_4":
		case "DHChapter8_5":
		case "DHChapter8_6":
		case "DHChapter8_7":
		case "DHChapter8_8":
		case "DHChapter8_9":	
			{
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "graveyard_loading" );
				m_LoaderBg.GetComponent<UITexture>().width			= 512;
				m_LoaderBg.GetComponent<UITexture>().height			= 288;
				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );
			}
			break;

		case "DHChapter4_1":
		case "DHChapter4_2":
		case "DHChapter4_3":
		case "DHChapter4_4":
		case "DHChapter4_5":
		case "DHChapter4_6":
		case "DHChapter4_7":
		case "DHChapter4_8":
		case "DHChapter4_9":
		case "DHChapter9_1":
		case "DHChapter9_2":
		case "DHChapter9_3":
		case "DHChapter9_4":
		case "DHChapter9_5":
		case "DHChapter9_6":
		case "DHChapter9_7":
		case "DHChapter9_8":
		case "DHChapter9_9":	
			{
				// Chapters 4 and 9 share one background and always show a random tip.
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "wasteland_loading" );
				m_LoaderBg.GetComponent<UITexture>().width			= 512;
				m_LoaderBg.GetComponent<UITexture>().height			= 288;
				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );
			}
			break;

		case "DHChapter5_1":
		case "DHChapter5_2":
		case "DHChapter5_3":
		case "DHChapter5_4":
		case "DHChapter5_5":
		case "DHChapter5_6":
		case "DHChapter5_7":
		case "DHChapter5_8":
		case "DHChapter5_9":
		case "DHChapter10_1":
		case "DHChapter10_2":
		case "DHChapter10_3":
		case "DHChapter10_4":
		case "DHChapter10_5":
		case "DHChapter10_6":
		case "DHChapter10_7":
		case "DHChapter10_8":
		case "DHChapter10_9":	
			{
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "bloodcastle_loading" );
				m_LoaderBg.GetComponent<UITexture>().width			= 512;
				m_LoaderBg.GetComponent<UITexture>().height			= 288;
				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );
			}
		break;
		case "DHSingleBossBattle_1":
			{
				// The single boss battle changes only the background, so m_GameTip keeps whatever
				// text it already had.
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "loading_boss" );
				m_LoaderBg.GetComponent<UITexture>().width			= 1024;
				m_LoaderBg.GetComponent<UITexture>().height			= 479;
			}
			break;


		case "DHTown_":
			{
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "douglas" );
				m_LoaderBg.GetComponent<UITexture>().width			= 1024;
				m_LoaderBg.GetComponent<UITexture>().height			= 576;
				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );			
			}
			break;

		default:
			{
				// Any scene name not listed above, including menus, gets this background and a
				// random tip.
				m_LoaderBg.GetComponent<UITexture>().mainTexture	= PNGResourceLoader.GetLoadingBGTexture( "loading_concept" );
				m_LoaderBg.GetComponent<UITexture>().width			= 1024;
				m_LoaderBg.GetComponent<UITexture>().height			= 576;
				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)iRanTip );
			}
			break;
		}
	}	

	IEnumerator LoadScene(string sceneName)
	{

		// Holds the loading screen for 0.9 s before the scene load begins.
		yield return new WaitForSeconds( 0.9f );

		loader = SceneManager.LoadSceneAsync(sceneName);	

		while( !loader.isDone )
		{
			// Polls the async load every 0.1 s. Unity switches scenes when it completes, which
			// tears down this loader.
			yield return new WaitForSeconds( 0.1f );
		}

		yield return null;
	}	
	
	//---------------------------------------------------------//
	//
	void LateUpdate() 
	{
		// At 450 degrees per second the main sprite turns about 1.25 times a second, clockwise as
		// seen by the camera.
		fLoadingCircle-= 450.0f * Time.deltaTime;
		m_sprLoagding.transform.rotation	= Quaternion.Euler( 0,0, fLoadingCircle);
		m_sprbgLoading.transform.rotation	= Quaternion.Euler( 0,0, -fLoadingCircle*0.5f);		

		if(fLoadingCircle < 0){
			// The first frame starts at 0 and goes negative, so the angle jumps straight to 360
			// and then counts down.
			fLoadingCircle	= 360;
		}

		Fade();

	}
	//---------------------------------------------------------//
	//
	void Fade()
	{
		if( m_LoadingText != null )
		{
			// The alpha from the previous frame is applied before the new one is computed, so the
			// label trails by one frame.
			m_LoadingText.alpha		= fAlpha;
		}

		if( bOrder )
		{
			// ft advances at twice real time, so each fade half takes 0.5 s and a full pulse 1 s.
			// Lerp clamps ft, so brief overshoots past 1 still give 0 or 1.
			fAlpha = Mathf.Lerp( 1.0f , 0.0f , ft += Time.deltaTime*2.0f  );
			if( ft >= 1.0f )
			{
				ft = 0.0f;
				bOrder = false;
			}
		}
		else
		{
			fAlpha = Mathf.Lerp( 0.0f , 1.0f , ft += Time.deltaTime*2.0f  );
			if( ft >= 1.0f )
			{
				ft = 0.0f;
				bOrder = true;
			}
		}
	}

}
