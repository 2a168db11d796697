/*
 * Shows a warning message and a blinking "press" prompt chosen by the system language, then waits
 * for a press before leaving. Start hides the level object and the prompt, then runs the coroutine
 * that sets the texts, pauses one second and pulses the prompt's alpha each frame until the
 * primary mouse button or touch is held. It then requests the title scene through the short loader
 * scene and saves two preference flags.
 */
using UnityEngine;
using System.Collections;

public class DHWarning : MonoBehaviour {

	public GameObject		m_objLv;
	public UILabel			m_uiPressAniKey;
	public UILabel			uiMsgWarning;
	public string[]			strWarnMessage;
	public string[]			strPressMessage;

	// Use this for initialization
	void Start () {

		m_objLv.SetActive(false);
		m_uiPressAniKey.enabled = false;
		
		StartCoroutine ("OnLogoStart");
	}
	
	void Update () {
		
	}

	public IEnumerator OnLogoStart () {

		if (Application.systemLanguage == SystemLanguage.Korean) {

			// Korean uses index 0, Japanese 2, Portuguese 3 and every other language 1, so both
			// arrays need at least four entries.
			uiMsgWarning.text = strWarnMessage[0];

			m_uiPressAniKey.text = strPressMessage[0];

		} else if (Application.systemLanguage == SystemLanguage.Japanese) {
			
			uiMsgWarning.text = strWarnMessage[2];
			
			m_uiPressAniKey.text = strPressMessage[2];

		} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
			
			uiMsgWarning.text = strWarnMessage[3];
			
			m_uiPressAniKey.text = strPressMessage[3];
			
		} else {

			uiMsgWarning.text = strWarnMessage[1];

			m_uiPressAniKey.text = strPressMessage[1];

		}

		yield return new WaitForSeconds(1);
		
		float		fColor = 0;
		bool		bSwitch = false;
		bool		bTouchScreen = false;
		float		ft = 0;
		
		m_uiPressAniKey.color = new Color(1f,1f,1f,0);
		m_uiPressAniKey.enabled = true;
		
		// Alpha rises from 0 to 1 over one second of frame time, then falls back, repeating until
		// a press is seen.
		while (bTouchScreen == false) {
			
			m_uiPressAniKey.color = new Color(1f,1f,1f,fColor);
			
			if (!bSwitch) {
				
				ft += Time.deltaTime;
				fColor = Mathf.Lerp(0.0f, 1.0f, ft);
				
				if (ft >= 1.0f) {
					bSwitch = true;
					ft = 0.0f;
				}
				
			} else {
				
				ft += Time.deltaTime;
				fColor = Mathf.Lerp(1.0f, 0.0f, ft);
				
				if (ft >= 1.0f) {
					bSwitch = false;
					ft = 0.0f;
				}
				
			}

			if (Input.GetMouseButton(0)) {
				
				bTouchScreen = true;
				
	        }
			
			yield return new WaitForEndOfFrame();

		}

		MoveDirectScene("DHTitleScene");

		TPlayerPrefs.SetBool("ios23", true);
		TPlayerPrefs.SetBool("Visitor", true);
		TPlayerPrefs.Save();
	}

	private void MoveDirectScene( string SceneName )
	{
		// The target name goes into DHGlobal before the loader scene is added, and the previous
		// name is kept.
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName;
		UnityEngine.SceneManagement.SceneManager.LoadScene( "DHShortLoaderScene", UnityEngine.SceneManagement.LoadSceneMode.Additive );
	}
}
