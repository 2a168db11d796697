/*
 * Shows the startup logo and decides the first real scene. Start hides the other panels and reads
 * the Android API level through JNI. On level 23 it runs OnExplain, which shows a one-time
 * localised reboot hint. Update fades the logo in over one second, or a click skips ahead. Either
 * way it loads the warning scene for a first-time visitor or the title scene otherwise. m_bOpen
 * makes sure only one scene load is issued.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using System.Collections.Generic;

public class DHLogo : MonoBehaviour {
//
	public UILabel	m_uiExplainLabel;
	/// <summary>
	/// Hidden in Start, along with m_objPermission, so that only the logo panel shows at launch.
	/// </summary>
	public GameObject m_objLv;
	/// <summary>
	/// Seconds since start, used directly as the logo's alpha and capped at 1.
	/// </summary>
	float	ftDelta;
	public UITexture	m_uiLogo;
	public UILabel		m_uiversion;
	/// <summary>
	/// Set once a scene change has been issued. Both the fade-complete path and the click path
	/// check it, so the load runs at most once.
	/// </summary>
	bool	m_bOpen;
	public GameObject	m_objPermission;
	public GameObject	m_objLogo;
	//---------------------------------------------------------//
	//
	void Start () {

			m_objLv.SetActive(false);
			m_objLogo.SetActive(true);
			m_objPermission.SetActive(false);

		m_bOpen = false;
		m_uiLogo.color	= new Color( 1.0f , 1.0f , 1.0f , 0.0f );
		ftDelta	=0.0f;

		int iSDKLevel	= GetSDKLevel();
		// Puts the API level number into the version label.
		m_uiversion.text	= iSDKLevel.ToString();

		// API level 23 is Android 6.0. Only there can the explanation be shown; on other levels
		// the label is simply hidden.
		if( iSDKLevel == 23 )
		{
			StartCoroutine( "OnExplain" );
		}
		else
		{
			m_uiExplainLabel.enabled	= false;
		}
	}
	
	//---------------------------------------------------------//
	//
	IEnumerator OnExplain()
	{
		yield return new WaitForEndOfFrame();
		m_uiExplainLabel.enabled	= false;

		// The hint is skipped when "ON_SETUP" is already stored as true.
		if( ! TPlayerPrefs.GetBool("ON_SETUP", false )  )
		{
			if( ! TPlayerPrefs.GetBool("ios23",false) )
			{
				yield return new WaitForEndOfFrame();
				m_uiExplainLabel.enabled	= true;
				if( Application.systemLanguage == SystemLanguage.Korean )
				{
					// Picks the message by device language: Korean, Japanese or Portuguese, with
					// English for everything else.
					m_uiExplainLabel.text	= "-여기서  멈추면 폰을 리부팅 해주세요.이후 정상 작동 합니다.(marshmallow)-";
				}
				else if( Application.systemLanguage == SystemLanguage.Japanese )
				{
					m_uiExplainLabel.text	= "•それがフリーズするかここで止まるか、あなたの装置を再起動してください、その後、それはいつものように起動しなければなりません。(マシュマロ、アンドロイド6.0).";
				}
				else if( Application.systemLanguage == SystemLanguage.Portuguese )
				{
					m_uiExplainLabel.text	= "Se congelar ou parar aqui, por favor reinicie o seu aparelho, depois deve funcionar normalmente (marshmallow, android 6.0).";
				}
				else
				{
					m_uiExplainLabel.text	= "If stop here , Please  reboot the device ! it will be working! (you are marshmallow user)";
				}

				

				//PROTECT
				TPlayerPrefs.SetBool("ios23",true);
			}
			yield return new WaitForEndOfFrame();
		}
			
		yield return new WaitForEndOfFrame();

	}
	
	//---------------------------------------------------------//
	//
	public int GetSDKLevel(){
		// Reads the static int android.os.Build.VERSION.SDK_INT through raw JNI calls, so this
		// only returns a real value on Android.
		IntPtr versionClass 	= AndroidJNI.FindClass("android.os.Build$VERSION");
		IntPtr sdkIntField		= AndroidJNI.GetStaticFieldID(versionClass, "SDK_INT", "I");
		int version				= AndroidJNI.GetStaticIntField(versionClass, sdkIntField);
		return version; 
	}	
	
	//---------------------------------------------------------//
	//
	void Update () 
	//
	{
		ftDelta+= Time.deltaTime;
		
		// Alpha follows elapsed time, so the logo goes from invisible to fully opaque over one
		// second.
		m_uiLogo.color	= new Color( 1.0f , 1.0f , 1.0f , ftDelta);
		
		if( ftDelta >= 1.0f )
		{
			ftDelta	= 1.0f;
		}
		
		if( ftDelta >= 1.0f && !m_bOpen )
		{
			m_bOpen	= true;
			// Until "Visitor" is stored as true, the warning scene comes first; afterwards the
			// title scene is loaded directly.
			if( ! TPlayerPrefs.GetBool("Visitor",false)  )
			{
				MoveDirectScene("WarnningScene");		
			}
			else
			{
					MoveDirectScene("DHTitleScene");
			}
		}
		
		// A click or tap before the fade finishes skips straight to the same scene choice.
		if(Input.GetMouseButtonDown(0) && !m_bOpen )
		{
			m_bOpen	= true;
			if( ! TPlayerPrefs.GetBool("Visitor",false)  )
			{
				MoveDirectScene("WarnningScene");		
			}
			else
			{
					MoveDirectScene("DHTitleScene");
			}
		}
	}
	
	//---------------------------------------------------------//
	//
	void MoveDirectScene(string SceneName)
	{
		// Loads synchronously, replacing the logo scene.
		SceneManager.LoadScene( SceneName );
	}
}
