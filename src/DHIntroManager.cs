/*
 * Drives a three-stage intro in Unity through chained coroutines, then loads the town through the
 * loader scene. Scenario A shows three cuts of three panels that fade in with captions. Scenario B
 * shows a centred line of text that crossfades into a full-screen image, and scenario C shows
 * eleven dialogue lines with speaker portraits. Each stage starts the next with StartCoroutine
 * when it ends, and it sets m_eSinario so that taps in Update and the OnSkip event know which
 * stage is running. Input and coroutines share only fields: a tap sets m_bSkip, the running
 * coroutine leaves its current wait loop, and the coroutine clears m_bSkip once that step is done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class DHIntroManager : MonoBehaviour
{
	/// <summary>
	/// Source of all intro text, taken from the same GameObject; each GetList result has literal
	/// "\n" sequences turned into real line breaks before display.
	/// </summary>
	private DHIntroLoadText m_DHIntroLoadText;
	/// <summary>
	/// Current stage; Update and OnSkip branch on it, so each stage coroutine sets it before it
	/// waits on anything.
	/// </summary>
	private eSinario m_eSinario;
	
	/// <summary>
	/// Indices 0 to 8 hold the scenario A cuts in groups of three (see UpdateUITexture) and index 9
	/// is scenario B's full-screen image, so the array needs at least ten entries.
	/// </summary>
	public Texture[] ntextureSinario;
	public UILabel[] m_uilabel;
	public UISprite m_sprTouchScreen;
	public UILabel m_uiSkip;
	public UILabel m_uiCenterTxt;
	
	public UITexture m_LeftTexture;
	public UITexture m_CenterTexture;
	public UITexture m_RightTexture;
	
	public UILabel m_uilabel_left;
	public UILabel m_uilabel_center;
	public UILabel m_uilabel_right;
	private int nTextSinarioCount = 0;
	private int TotlaLength = 0;
	/// <summary>
	/// True while scenario C is still stepping through dialogue; once it is false in scenario C, a
	/// tap or OnSkip loads the town.
	/// </summary>
	private bool bSinarioMode = false;
	
	public UILabel m_PubTalk;
	public UISprite m_sprWarrior;
	public UISprite m_sprSara;
	public UILabel m_uiTouchToScreen;
	
	/// <summary>
	/// Set by taps in Update and by OnSkip, and tested by the coroutines to leave fade and wait
	/// loops early; it is cleared only after the current step, so one tap ends every remaining loop
	/// of that step.
	/// </summary>
	public bool m_bSkip = false;
	/// <summary>
	/// Direction of the scenario A touch-prompt pulse: false fades in, true fades out.
	/// </summary>
	private bool bInOrder_SinarioB = false;
	
	/// <summary>
	/// Index of the current scenario A cut, 0 to 2; reaching 3 ends scenario A.
	/// </summary>
	private int nCutSinario = 0;

	/// <summary>
	/// Each panel uses three values: an absolute end time compared with Time.time, its alpha, and
	/// the lerp progress in seconds that drives that alpha.
	/// </summary>
	private float fTime_left = 0;
	private float fLeftAlpha = 0f;
	private float fLeftTime = 0;
	private bool m_bSinaroA = false;
	
	private float fTime_Center = 0;
	private float fCenterAlpha = 0f;
	private float fCenterTime = 0;
	
	private float fTime_Right = 0;
	private float fRightAlpha = 0f;
	private float fRightTime = 0;
	
	/// <summary>
	/// Caption set for the current scenario A cut, advanced in the right-panel switch from SINARIO1
	/// to SINARIO2 to SINARIO3.
	/// </summary>
	private eIntroSinario m_inSinarioAText;
	/// <summary>
	/// Cleared by every tap; scenario B's prompt loop runs only while it is true.
	/// </summary>
	private bool m_bSinarioA_NextStep = false;
	
	/// <summary>
	/// State for Fade: current alpha, fade direction and progress.
	/// </summary>
	float fAlpha = 0f;
	bool bOrder = false;
	float ft = 0;
	
	void Start()
	{
		// Must come before StartCoroutine below, because SinarioAStart runs synchronously up to
		// its first yield and already calls GetList on this component.
		m_DHIntroLoadText = GetComponent<DHIntroLoadText>();
		
		// Registers by name; OnDestroy removes the same registration.
		LVEventListener.AddListener ("OnSkip", this);

		m_bSinaroA 				= false;
		
		m_PubTalk.enabled		= false;
		m_sprWarrior.enabled 	= false;
		m_sprSara.enabled 		= false;
		
		m_LeftTexture.enabled 	= false;
		m_CenterTexture.enabled = false;
		m_RightTexture.enabled 	= false;
		
		m_uiCenterTxt.enabled 	= false;
		
		m_uilabel_left.enabled 		= false;
		m_uilabel_center.enabled 	= false;
		m_uilabel_right.enabled 	= false;
		
		m_uiTouchToScreen.enabled = false;
		
		StartCoroutine("SinarioAStart");

		// Chinese uses the English strings. The Japanese and Portuguese branches apply only while
		// m_bSkip is false; otherwise the final English default is used.
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage ==  eLangugage.ENGLISH)
		{
			m_uiSkip.text 			= "NEXT";
			m_uiTouchToScreen.text 	= "Press to Continue";
		}			
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage ==  eLangugage.HANGLE)
		{
			m_uiSkip.text 			= "다음보기";
			m_uiTouchToScreen.text 	= "화면을 터치해주세요";
		}
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage ==  eLangugage.RUSIAN)
		{
			m_uiSkip.text 			= "Дальше";
			m_uiTouchToScreen.text 	= "Нажмите, чтобы продолжить";
		}
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage ==  eLangugage.CHINESE)
		{
			m_uiSkip.text 			= "NEXT";
			m_uiTouchToScreen.text 	= "Press to Continue";
		}
		else if(!m_bSkip && SingltonBase<DHGlobal>.Instance.g_eLangugage ==  eLangugage.JAPAN)
		{
			m_uiSkip.text 		= "次";
			m_uiTouchToScreen.text 	= "スクリーンを触れて下さい.";			
		}
		else if(!m_bSkip && SingltonBase<DHGlobal>.Instance.g_eLangugage ==  eLangugage.PORTUGAL)
		{
			m_uiSkip.text 		= "NEXT";
			m_uiTouchToScreen.text 	= "Toque para exibir";			
		}
		else
		{
			m_uiSkip.text 			= "NEXT";
			m_uiTouchToScreen.text 	= "Press to Continue";
		}

		// Both banners are hidden here and once more one second later in IEnDelay.
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
		
		StartCoroutine("IEnDelay");
	}
	
	IEnumerator IEnDelay()
	{
		yield return new WaitForSeconds(1f);

		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
	}
	
	void OnDestroy()
	{
		LVEventListener.RemoveListener ("OnSkip", this);
	}
	
	/// <summary>
	/// Each cut fades in the left, centre and right panels in turn, pulses a touch prompt, and
	/// after the tap fades all three out before loading the next cut's images.
	/// </summary>
	IEnumerator SinarioAStart()
	{
		m_sprTouchScreen.enabled 	= false;
		m_eSinario 					= eSinario.A;
		m_inSinarioAText			= eIntroSinario.SINARIO1;
		
		// Only the left texture's colour is set here; the centre and right ones get their alpha
		// from their own fade loops.
		m_LeftTexture.color 		= new Color(1f, 1f, 1f, 0);
		UpdateUITexture(0);
		
		fTime_left		= Time.time + 1f;
		fLeftAlpha		= 0f;
		fLeftTime 		= 0;
		
		fTime_Center	= Time.time + 1f;
		fCenterAlpha	= 0f;
		fCenterTime 	= 0;
		
		fTime_Right		= Time.time + 1f;
		fRightAlpha		= 0f;
		fRightTime 		= 0;
		
		m_bSinaroA 		= true;
		bSinarioMode 	= false;
		
		// One pass per cut; the pass ends by bumping nCutSinario and either loading the next three
		// images or clearing m_bSinaroA.
		while(m_bSinaroA)
		{
			m_bSinarioA_NextStep = false;
			
			m_sprTouchScreen.enabled 	= false;
		
			m_LeftTexture.enabled 		= true;
			// The wait lasts up to 3 seconds, but the lerp progress reaches 1 after one second, so
			// the panel is fully visible for the last two; at 0.5 s elapsed the alpha is 0.5.
			fTime_left					= Time.time + 3;
			
			// The first cut captions its panels with SINARIO1 to SINARIO3, the second shows none,
			// and the third uses SINARIO4 to SINARIO6.
			switch(m_inSinarioAText)
			{
			case eIntroSinario.SINARIO1:
				m_uilabel_left.enabled 	= true;
				// Captions start fully transparent in the same dark red tint the fade loops keep.
				m_uilabel_left.color	= new Color(0.32f, 0, 0, 0);
				m_uilabel_left.text 	= m_DHIntroLoadText.GetList(eIntroSinario.SINARIO1).Replace("\\n", "\n");
				m_uilabel_left.transform.localPosition 	= new Vector3(4f, 125f, 0f);
				m_uilabel_left.width		= 96;
				m_uilabel_left.height		= 82;
				break;
			case eIntroSinario.SINARIO2:
				m_uilabel_left.enabled 	= false;break;
			case eIntroSinario.SINARIO3:
				m_uilabel_left.enabled 	= true;
				m_uilabel_left.color	= new Color(0.32f, 0, 0, 0);
				m_uilabel_left.text 	= m_DHIntroLoadText.GetList(eIntroSinario.SINARIO4).Replace("\\n", "\n");
				m_uilabel_left.transform.localPosition 	= new Vector3(-107f, -68f, 0f);
				m_uilabel_left.width		= 118;
				m_uilabel_left.height		= 116;
				break;
			}
			
			// Because m_bSkip stays set until the cut ends, a single tap here also skips the
			// centre and right waits and the touch prompt, going straight to the fade-out.
			while(!m_bSkip && (fTime_left - Time.time) > 0f)
			{
				fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime);
				yield return new WaitForEndOfFrame();
				
				// Colours are applied after the yield, so they trail the computed alpha by one
				// frame.
				m_LeftTexture.color 	= new Color(1f, 1f, 1f, fLeftAlpha);
				m_uilabel_left.color	= new Color(0.32f, 0, 0, fLeftAlpha);
			}
			
			// After a skip the panel can still be partly transparent; the fade-out below starts
			// all panels near alpha 1 regardless.
			fLeftAlpha = 1.0f;
	
			m_CenterTexture.enabled 	= true;
			fTime_Center				= Time.time + 3f;
			
			switch(m_inSinarioAText)
			{
			case eIntroSinario.SINARIO1:
				m_uilabel_center.enabled 	= true;
				m_uilabel_center.color	= new Color(0.32f, 0, 0, 0);
				m_uilabel_center.text 	= m_DHIntroLoadText.GetList(eIntroSinario.SINARIO2).Replace("\\n", "\n");
				m_uilabel_center.transform.localPosition 	= new Vector3(-80f, -144f, 0f);
				m_uilabel_center.width		= 180;
				m_uilabel_center.height		= 82;
				break;
			case eIntroSinario.SINARIO2:
				m_uilabel_center.enabled 	= false;break;
			case eIntroSinario.SINARIO3:
				m_uilabel_center.enabled 	= true;
				m_uilabel_center.color	= new Color(0.32f, 0, 0, 0);
				m_uilabel_center.text 	= m_DHIntroLoadText.GetList(eIntroSinario.SINARIO5).Replace("\\n", "\n");
				m_uilabel_center.transform.localPosition 	= new Vector3(-98f, 172f, 0f);
				m_uilabel_center.width		= 110;
				m_uilabel_center.height		= 102;
				break;
			}
			
			while(!m_bSkip && (fTime_Center - Time.time) > 0f)
			{
				fCenterAlpha = Mathf.Lerp(0f, 1f, fCenterTime += Time.deltaTime);
				m_CenterTexture.color 	= new Color(1f, 1f, 1f, fCenterAlpha);
				m_uilabel_center.color	= new Color(0.32f, 0, 0, fCenterAlpha);
				yield return new WaitForEndOfFrame();
			}
			
			fCenterAlpha = 1.0f;
			
			m_RightTexture.enabled 	= true;
			// The right panel holds for up to 30 seconds unless a tap comes, although its fade
			// completes after one.
			fTime_Right				= Time.time + 30f;
			
			switch(m_inSinarioAText)
			{
			case eIntroSinario.SINARIO1:
				m_uilabel_right.enabled 	= true;
				m_uilabel_right.color	= new Color(0.32f, 0, 0, 0);
				m_uilabel_right.text 	= m_DHIntroLoadText.GetList(eIntroSinario.SINARIO3).Replace("\\n", "\n");
				// Advancing the caption set here, after the last caption of the cut is assigned,
				// prepares the next cut.
				m_inSinarioAText 		= eIntroSinario.SINARIO2;
				m_uilabel_right.width		= 123;
				m_uilabel_right.height		= 76;
				break;
			case eIntroSinario.SINARIO2:
				m_uilabel_right.enabled 	= false;
				m_inSinarioAText = eIntroSinario.SINARIO3;
				break;
			case eIntroSinario.SINARIO3:
				m_uilabel_right.enabled 	= true;
				m_uilabel_right.color	= new Color(0.32f, 0, 0, 0);
				m_uilabel_right.text 	= m_DHIntroLoadText.GetList(eIntroSinario.SINARIO6).Replace("\\n", "\n");
				m_uilabel_right.transform.localPosition 	= new Vector3(-88f, 170f, 0f);
				m_uilabel_right.width		= 195;
				m_uilabel_right.height		= 88;
				break;
			}
			
			while(!m_bSkip && (fTime_Right - Time.time) > 0f)
			{
				fRightAlpha = Mathf.Lerp(0f, 1f, fRightTime += Time.deltaTime);
				m_RightTexture.color 	= new Color(1f, 1f, 1f, fRightAlpha);
				m_uilabel_right.color	= new Color(0.32f, 0, 0, fRightAlpha);
				yield return new WaitForEndOfFrame();
			}
			
			fRightAlpha = 1.0f;
			
			m_sprTouchScreen.enabled 	= true;
			m_bSinarioA_NextStep = true;
			yield return new WaitForEndOfFrame();
			
			bInOrder_SinarioB = false;
			
			m_uiTouchToScreen.enabled 	= true;
			// The alpha rises from 0 to 1 over one second, then falls back, flipping direction
			// whenever progress reaches 1. After a full 30 s right-panel wait fRightTime is about
			// 30, so the first frame clamps to 1 and flips straight to fading out.
			while(m_bSkip == false)
			{
				// Uses the alpha computed on the previous frame.
				m_uiTouchToScreen.color 	= new Color(1f, 1f, 1f, fRightAlpha);
				
				if(bInOrder_SinarioB)
				{
					fRightAlpha = Mathf.Lerp(1.0f, 0f, fRightTime += Time.deltaTime);
					
					if(fRightTime >= 1.0f)
					{
						fRightTime = 0f;
						bInOrder_SinarioB = false;
					}
				}
				else
				{
					fRightAlpha = Mathf.Lerp(0f, 1.0f, fRightTime += Time.deltaTime);
					
					if(fRightTime >= 1.0f)
					{
						fRightTime = 0f;
						bInOrder_SinarioB = true;
					}
				}
				
				yield return new WaitForEndOfFrame();
			}
			
			m_uiTouchToScreen.enabled 	= false;
			
			// Resets all panel timers so the next cut's fades start from zero.
			fTime_left		= 0;
			fLeftAlpha		= 0f;
			fLeftTime 		= 0;
			
			fTime_Center	= 0;
			fCenterAlpha	= 0f;
			fCenterTime 	= 0;
			
			fTime_Right		= 0;
			fRightAlpha		= 0f;
			fRightTime 		= 0;
			
			// The fade-out ignores m_bSkip: it always takes one second and drives all three panels
			// and captions from 1 to 0 together.
			fRightAlpha		= 1.0f;
			
			fTime_Right			= Time.time + 1f;
			while((fTime_Right - Time.time) > 0f)
			{
				fRightAlpha = Mathf.Lerp(1f, 0f, fRightTime += Time.deltaTime);
				m_LeftTexture.color 	= new Color(1f, 1f, 1f, fRightAlpha);
				m_CenterTexture.color 	= new Color(1f, 1f, 1f, fRightAlpha);
				m_RightTexture.color 	= new Color(1f, 1f, 1f, fRightAlpha);
				
				m_uilabel_left.color	= new Color(0.32f, 0, 0, fRightAlpha);
				m_uilabel_center.color	= new Color(0.32f, 0, 0, fRightAlpha);
				m_uilabel_right.color	= new Color(0.32f, 0, 0, fRightAlpha);
				
				yield return new WaitForEndOfFrame();
			}
			
			// Clearing the flag only here lets the tap that ended this cut cover all its waits
			// without carrying into the next cut.
			m_bSkip					= false;
			fRightAlpha				= 0;
			fTime_Right				= 0;
			fRightTime 				= 0;
			
			nCutSinario++;
			
			// Cuts 1 and 2 load new images; after cut 2 the loop ends and scenario B starts.
			if(nCutSinario < 3)
			{
				UpdateUITexture(nCutSinario);
			}
			else
				m_bSinaroA = false;
		}
		
		StartCoroutine("SinarioBStart");
	}
	
	/// <summary>
	/// Hides scenario A's panels, fades in a centred SARA_TALK line, waits for a touch, then
	/// crossfades the text out and the full-screen image in before starting scenario C.
	/// </summary>
	IEnumerator SinarioBStart()
	{
		m_LeftTexture.color 		= new Color(1f, 1f, 1f, 0);
		m_CenterTexture.color 		= new Color(1f, 1f, 1f, 0);
		m_RightTexture.color 		= new Color(1f, 1f, 1f, 0);
		
		m_uilabel_left.color		= new Color(0.32f, 0, 0, 0);
		m_uilabel_center.color		= new Color(0.32f, 0, 0, 0);
		m_uilabel_right.color		= new Color(0.32f, 0, 0, 0);
		
		m_uilabel_left.enabled 		= false;
		m_uilabel_center.enabled 	= false;
		m_uilabel_right.enabled 	= false;

		m_LeftTexture.enabled 	= false;
		m_CenterTexture.enabled = false;
		m_RightTexture.enabled 	= false;
		
		// Drops any skip left from scenario A so that only taps made in B count.
		m_bSkip			= false;
		m_eSinario 		= eSinario.B;
		
		m_uiCenterTxt.enabled	= true;	
		string strText = m_DHIntroLoadText.GetList(eIntroSinario.SARA_TALK).Replace("\\n", "\n");
		m_uiCenterTxt.color 	= new Color(1f, 1f, 1f, 0);
		yield return new WaitForSeconds(0.5f);
		
		fLeftAlpha		= 0f;
		fLeftTime 		= 0;
		fTime_Right		= Time.time + 3f;
		// This 3-second fade-in has no skip check, so it always runs out; a tap during it still
		// sets m_bSkip, which ends the prompt loop below before it starts.
		while((fTime_Right - Time.time) > 0f)
		{
			m_uiCenterTxt.text = strText;
			fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime);
			m_uiCenterTxt.color = new Color(1f, 1f, 1f, fLeftAlpha);
			yield return new WaitForEndOfFrame();
		}
		
		m_uiTouchToScreen.enabled 	= true;
		m_bSinarioA_NextStep 		= true;
		bool bInOrder 				= false;
		// Same pulse as the scenario A prompt, but with a local direction flag; fRightAlpha and
		// fRightTime start at 0 as the end of scenario A left them.
		while(m_bSkip == false && m_bSinarioA_NextStep)
		{
			m_uiTouchToScreen.color = new Color(1f, 1f, 1f, fRightAlpha);
			
			if(bInOrder)
			{
				fRightAlpha = Mathf.Lerp(1.0f, 0f, fRightTime += Time.deltaTime);
				
				if(fRightTime >= 1.0f)
				{
					fRightTime = 0f;
					bInOrder = false;
				}
			}
			else
			{
				fRightAlpha = Mathf.Lerp(0f, 1.0f, fRightTime += Time.deltaTime);
				
				if(fRightTime >= 1.0f)
				{
					fRightTime = 0f;
					bInOrder = true;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		m_bSkip						= false;
		m_uiTouchToScreen.enabled 	= false;
		
		fRightTime					= 0f;
		fRightAlpha					= 1.0f;
		
		// Crossfade of up to 4 seconds; both lerps advance at half speed, so the text reaches
		// alpha 0 and the image alpha 1 after 2 seconds.
		fTime_Right				= Time.time + 4f;
		m_CenterTexture.enabled = true;
		m_CenterTexture.mainTexture = ntextureSinario[9];
		m_CenterTexture.color 	= new Color(1f, 1f, 1f, 0);
		m_CenterTexture.width = 1280;
		m_CenterTexture.height = 720;
		
		while(m_bSkip == false && (fTime_Right - Time.time) > 0f)
		{
			fRightAlpha = Mathf.Lerp(1f, 0f, fRightTime += Time.deltaTime * 0.5f);
			// fTime_left serves as the image's fade progress; it is 0 here because the end of each
			// scenario A cut and every tap reset it.
			fLeftAlpha = Mathf.Lerp(0f, 1f, fTime_left += Time.deltaTime * 0.5f);
			
			m_uiCenterTxt.color 	= new Color(1f, 1f, 1f, fRightAlpha);
			m_CenterTexture.color	= new Color(1f, 1f, 1f, fLeftAlpha);
			
			yield return new WaitForEndOfFrame();
		}
		m_uiCenterTxt.enabled	= false;
		
		// SinarioCStart sets the image to full alpha at once, so a skipped crossfade still ends
		// with the image fully shown.
		StartCoroutine("SinarioCStart");
	}

	/// <summary>
	/// Shows eleven dialogue lines one at a time with a portrait, each fading in, holding and
	/// fading out, then a localized touch prompt; after that only a tap or OnSkip leaves the intro.
	/// </summary>
	IEnumerator SinarioCStart()
	{
		m_CenterTexture.color = new Color(1f, 1f, 1f, 1f);
		
		m_eSinario 					= eSinario.C;
		m_PubTalk.enabled			= true;
		
		m_sprTouchScreen.enabled 	= false;
		
		// Twelve slots, but only 0 to 10 are filled, from enum values 7 to 17; slot 11 stays null.
		string[] strTalk = new string[12];
		
		// The "@" in each line becomes this name; for FEMALE_ARCHER it is read from a
		// per-character key, "curPlayername_" followed by the enum's integer value.
		string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER) {
			name = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
		}
		
		for(int i = 1; i < 12; i++) 
		{
			strTalk[i-1] = m_DHIntroLoadText.GetList((eIntroSinario)(6 + i)).Replace("\\n", "\n");
			strTalk[i-1] = strTalk[i-1].Replace("@", name);
		}
		
		nTextSinarioCount 	= 0;
		TotlaLength 		= strTalk[0].Length - 1;
		
		int nIndexNext = 0;
		string strpPerson = null;
		bSinarioMode = true;
		while(bSinarioMode)
		{				
			m_sprTouchScreen.enabled = false;
			
			// The speaker is read from the first 14 characters, so every line must be at least 14
			// characters long or Substring throws.
			strpPerson = strTalk[nIndexNext].Substring(0, 14);
			
			// Lines naming Sara and lines naming neither speaker both get Sara's portrait; only a
			// warrior name in the prefix selects the warrior portrait.
			if(	strpPerson.Contains("사라") ||
				strpPerson.Contains("Sara") ||
				strpPerson.Contains("Сара") ||
				strpPerson.Contains("萨拉") || 
				strpPerson.Contains("サラ") )
			{
				m_sprWarrior.enabled 		= false;
				m_sprSara.enabled 			= true;

				m_PubTalk.transform.localPosition = new Vector3(0f, -250f, 0f);					
			}
			else if( strpPerson.Contains("전사") ||
				strpPerson.Contains("Warr") ||
				strpPerson.Contains("Воин") ||
				strpPerson.Contains("战士") ||
				strpPerson.Contains("ウォーリア") ||
				strpPerson.Contains("Guerr"))
			{
				m_sprWarrior.enabled		= true;
				m_sprSara.enabled			= false;
				
				m_PubTalk.transform.localPosition = new Vector3(0f, -250f, 0f);
			}
			else
			{
				m_sprWarrior.enabled		= false;
				m_sprSara.enabled			= true;
				
				m_PubTalk.transform.localPosition = new Vector3(0f, -250f, 0f);
			}
			
			// Both portraits start transparent; only the enabled one is faded in below.
			m_sprWarrior.color			= new Color(1f, 1f, 1f, 0f);
			m_sprSara.color		= new Color(1f, 1f, 1f, 0f);
			
			m_PubTalk.text 				= strTalk[nIndexNext];
			
			fLeftAlpha					= 0f;
			fLeftTime 					= 0;
			// Each line fades in over one second, then holds until 5 seconds pass or a tap sets
			// m_bSkip.
			fTime_Right					= Time.time + 5f;
			
			m_PubTalk.text 				= strTalk[nIndexNext];
			while(!m_bSkip && (fTime_Right - Time.time) > 0f)
			{
				fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime);
				
				m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha);
				
				yield return new WaitForEndOfFrame();
				
				// Portrait alpha is applied after the yield, one frame behind the text.
				if(m_sprWarrior.enabled == true)
					m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
				else if(m_sprSara.enabled == true)
					m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
			}
			
			fLeftAlpha = 1.0f;
			
			if(m_sprWarrior.enabled == true)
				m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
			else if(m_sprSara.enabled == true)
				m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
		
			// At 2.2 times speed the alpha reaches 0 after about 0.45 s of this 0.5 s window. A
			// tap during the fade-in keeps m_bSkip set, so this fade-out is skipped and the
			// portrait is cleared at once below.
			fTime_Right			= Time.time + 0.5f;
			fLeftTime = 0;
			while(!m_bSkip && (fTime_Right - Time.time) > 0f)
			{
				fLeftAlpha = Mathf.Lerp(1.0f, 0f, fLeftTime += Time.deltaTime * 2.2f);

				m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha);

				yield return new WaitForEndOfFrame();
				
				if(m_sprWarrior.enabled == true)
				{
					m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
				else if(m_sprSara.enabled == true)
				{
					m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
			}
			
			fLeftAlpha = 0f;
			
			if(m_sprWarrior.enabled == true)
				m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
			else if(m_sprSara.enabled == true)
				m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
			
			// Clearing the flag here makes one tap advance exactly one line.
			m_bSkip = false;
			nTextSinarioCount 	= 0;
			++nIndexNext;
			
			// After index 10 the loop stops; clamping to 11 keeps the lookup below inside the
			// array, where slot 11 is null.
			if(nIndexNext >= 11)
			{
				bSinarioMode = false;
				nIndexNext = 11;
			}	
			
			if(strTalk[nIndexNext] != null)
				TotlaLength 		= strTalk[nIndexNext].Length - 1;
			else
				TotlaLength 		= 0;
			
			fTime_Right = 1.25f;
			while((!m_bSkip == true) && ((fTime_Right - Time.time) > 0f))
			{
				yield return new WaitForEndOfFrame();
			}
		}
		
		m_bSkip = false;
		
		// The prompt depends on the language; Chinese and English both get the default text.
		if(!bSinarioMode)
		{
			if(!m_bSkip &&  SingltonBase<DHGlobal>.Instance.g_eLangugage ==  eLangugage.HANGLE)
			{	
				m_PubTalk.text = "\n화면을 터치해주세요";
			}	
			else if(!m_bSkip && SingltonBase<DHGlobal>.Instance.g_eLangugage ==  eLangugage.RUSIAN)
			{
				m_PubTalk.text = "\nПожалуйста, коснитесь экрана";
			}
			else if(!m_bSkip && SingltonBase<DHGlobal>.Instance.g_eLangugage ==  eLangugage.JAPAN)
			{
				m_PubTalk.text = "\nスクリーンを触れて下さい.";
			}
			else if(!m_bSkip && SingltonBase<DHGlobal>.Instance.g_eLangugage ==  eLangugage.PORTUGAL)
			{
				m_PubTalk.text = "\nToque para exibir";
			}
			else
			{
				m_PubTalk.text = "\nTouch to Screen";
			}
		}
		
		// Fades the prompt in over about 0.45 s; the coroutine then ends, and the next tap or
		// OnSkip loads the town because bSinarioMode is now false.
		fTime_Right = Time.time + 0.5f;		
		fLeftTime = 0;
		while((fTime_Right - Time.time) > 0f)
		{
			fLeftAlpha = Mathf.Lerp(0f, 1.0f, fLeftTime += Time.deltaTime * 2.2f);
	
			m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha);

			yield return new WaitForEndOfFrame();			
		}
	}
	
	/// <summary>
	/// Each call applies the alpha computed on the previous call, then advances it up or down at
	/// speed 2, so each half of the rise-and-fall cycle spans half a second of calls.
	/// </summary>
	void Fade(UISprite m_InSprite)
	{
		m_InSprite.alpha = fAlpha;

		if(bOrder)
		{
			fAlpha = Mathf.Lerp(1.0f, 0f, ft += Time.deltaTime * 2f);
			
			if(ft >= 1.0f)
			{
				ft = 0f;
				bOrder = false;
			}
		}
		else
		{
			fAlpha = Mathf.Lerp(0f, 1.0f, ft += Time.deltaTime * 2f);
		
			if(ft >= 1.0f)
			{
				ft = 0f;
				bOrder = true;
			}
		}
	}
	
	/// <summary>
	/// Assigns ntextureSinario entries 3n to 3n+2 to the panels, so cut 1 uses 3, 4 and 5; other
	/// indexes keep the current images. All three panels are hidden and sized 300x512, and scenario
	/// A re-enables each one as its fade starts.
	/// </summary>
	private void UpdateUITexture(int InSinarioIndex)
	{
		m_LeftTexture.enabled 	= false;
		m_CenterTexture.enabled = false;
		m_RightTexture.enabled 	= false;
		
		switch(InSinarioIndex)
		{
		case 0:
			m_LeftTexture.mainTexture 	= ntextureSinario[0];
			m_CenterTexture.mainTexture	= ntextureSinario[1];
			m_RightTexture.mainTexture	= ntextureSinario[2];
			break;
		case 1:
			m_LeftTexture.mainTexture 	= ntextureSinario[3];
			m_CenterTexture.mainTexture	= ntextureSinario[4];
			m_RightTexture.mainTexture	= ntextureSinario[5];
			break;
		case 2:
			m_LeftTexture.mainTexture 	= ntextureSinario[6];
			m_CenterTexture.mainTexture	= ntextureSinario[7];
			m_RightTexture.mainTexture	= ntextureSinario[8];
			break;
		}
		
		m_LeftTexture.width 	= 300;
		m_LeftTexture.height 	= 512;
		
		m_CenterTexture.width	= 300;
		m_CenterTexture.height	= 512;
		
		m_RightTexture.width	= 300;
		m_RightTexture.height	= 512;
	}
	
	/// <summary>
	/// A left-button release works as a skip: it sets m_bSkip, clears m_bSinarioA_NextStep, hides
	/// the prompt and re-enables the three panel textures; in scenario C after the dialogue it
	/// loads the town.
	/// </summary>
	void Update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			if(m_eSinario == eSinario.A)
			{
				m_bSkip = true;			
				m_bSinarioA_NextStep = false;
				m_uiTouchToScreen.enabled = false;
				
				// Zeroed end times make every end-time-minus-Time.time test fail, so the panel
				// loops end on both conditions.
				fTime_left		= 0;
				fLeftAlpha		= 1.0f;
				
				fTime_Center	= 0;
				fCenterAlpha	= 1.0f;
				
				fTime_Right		= 0;
				fRightAlpha		= 1.0f;
				
				m_LeftTexture.enabled 	= true;
				m_CenterTexture.enabled = true;
				m_RightTexture.enabled 	= true;
			}
			else if(m_eSinario == eSinario.B)
			{
				m_bSkip = true;
				m_bSinarioA_NextStep = false;
				m_uiTouchToScreen.enabled = false;
				
				fTime_left		= 0;
				fLeftAlpha		= 1.0f;
				
				fTime_Center	= 0;
				fCenterAlpha	= 1.0f;
				
				fTime_Right		= 0;
				fRightAlpha		= 1.0f;
				
				m_LeftTexture.enabled 	= true;
				m_CenterTexture.enabled = true;
				m_RightTexture.enabled 	= true;
			}
			
			// A separate if, but m_eSinario holds one value, so at most one branch runs per tap.
			if(m_eSinario == eSinario.C)
			{
				m_bSkip = true;
				m_bSinarioA_NextStep = false;
				m_uiTouchToScreen.enabled 	= false;
				
				fTime_left		= 0;
				fLeftAlpha		= 1.0f;
				
				fTime_Center	= 0;
				fCenterAlpha	= 1.0f;
				
				fTime_Right		= 0;
				fRightAlpha		= 1.0f;
				
				m_LeftTexture.enabled 	= true;
				m_CenterTexture.enabled = true;
				m_RightTexture.enabled 	= true;
				
				// Taps made during the dialogue only advance lines.
				if(!bSinarioMode)
				{
					OnGotoTown();
				}
			}
		}
	}

	/// <summary>
	/// Handler for the "OnSkip" event registered in Start: it sets m_bSkip like a tap but changes
	/// no textures, and in scenario C after the dialogue it loads the town.
	/// </summary>
	void OnSkip()
	{
		if(m_eSinario == eSinario.A)
		{
			m_bSkip = true;	
			
		}
		else if(m_eSinario == eSinario.B)
		{
			bInOrder_SinarioB = true;
			m_bSkip = true;
		}
		else if(m_eSinario == eSinario.C)
		{
			m_bSkip = true;
			if(!bSinarioMode)
				OnGotoTown();
		}
	}

	/// <summary>
	/// Marks the intro as seen under "tutor_Intro", stores the current loading scene name as the
	/// previous one and "DHTown_" as the next in DHGlobal's static fields, then loads
	/// "DHLoaderScene".
	/// </summary>
	void OnGotoTown()
	{	
		TPlayerPrefs.SetBool("tutor_Intro", true);
		
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName =   "DHTown_";
		SceneManager.LoadScene("DHLoaderScene");	
	}
		
	/// <summary>
	/// On pause all data is saved first; the stamina and mission timers receive both pause and
	/// resume.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) 
	{
		if(pauseStatus == true)
		{
			SingltonBase<DHGlobal>.Instance.SaveDataAll();
		}
		
		DHStaminaTimer.OnPauseTimer(pauseStatus);
		DHMissionManager.OnMissionPauseTimer(pauseStatus);
	}
	
	/// <summary>
	/// On quit the timers are paused before the final save.
	/// </summary>
	void OnApplicationQuit()
	{
		Debug.Log(" OnApplicationQuit ");
		
		DHStaminaTimer.OnPauseTimer(true);
		DHMissionManager.OnMissionPauseTimer(true);
		
		SingltonBase<DHGlobal>.Instance.SaveDataAll();
	}
}
