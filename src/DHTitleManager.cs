/*
 * Runs the title screen: Start localizes the tap prompt, registers four named events and starts a
 * coroutine that fetches an event-configuration reply while a "connecting" label pulses. The
 * reply's colon-separated fields are saved to TPlayerPrefs. Then either the touch-prompt coroutine
 * OnPressKeyStart runs, or, when version_check is above DHGlobal's BUNDLE_VERSION, an update popup
 * stays up instead. OnPressKeyStart pulses the prompt until a touch and loads the lobby through an
 * additive loader scene unless that popup is open. Escape opens a quit popup that freezes time and
 * audio once its animation ends, and OnCancelExit undoes that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
using UnityEngine;

public class DHTitleManager : DHUIManagerBase , ISoundMessage
{
	/// <summary>
	/// Set by Update or by OnPressKeyStart's own loop on a held mouse button; OnPressKeyStart
	/// clears it before waiting and leaves its loop once it is true.
	/// </summary>
	private bool bTouchScreen;

	public GameObject m_objLbVersion;

	public GameObject m_objLv;

	public UILabel m_uiConnet;

	public GameObject m_ObjTestPopUp;

	public GameObject m_PathOKBtn;

	public GameObject m_PatchPopup;

    public UILabel m_uiPatch;

	public UISlider m_PachSlider;

	public UILabel m_uiPressAniKey;

    public GameObject m_QuitPopup;


    private DHTitleLoadText m_DhtitleLoadText;
	/// <summary>
	/// Fields of the last event-check reply split on ':'; indexes 0 and 5 are parsed as ints, 1 to
	/// 4 are stored as strings.
	/// </summary>
	private string[] strperiod;
	/// <summary>
	/// Compared with BUNDLE_VERSION: a bundle version of 1 or more lets the title continue, a lower
	/// one shows the update popup.
	/// </summary>
	private int version_check = 1;

	private void OnDisable()
	{
	}

	private void Awake()
	{
	}

	private void Start()
	{
		
		this.m_objLv.SetActive(false);
		this.m_objLbVersion.SetActive(true);

		if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
		{
			this.m_uiPressAniKey.text = "화면을 터치해주세요";
		}
		else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN)	
		{
			this.m_uiPressAniKey.text = "Пожалуйста, коснитесь экрана";
		}
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE)	
		{
			this.m_uiPressAniKey.text = "请触摸屏幕";
		}
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.JAPAN)	
		{
			this.m_uiPressAniKey.text = "スクリーンを触れて下さい.";
		}
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.PORTUGAL)	
		{
			this.m_uiPressAniKey.text = "Toque para exibir";
		}
		else
		{
			this.m_uiPressAniKey.text = "Press to Continue";
		}

		// Kept hidden until OnPressKeyStart enables it, so Update ignores touches during the event
		// check.
		this.m_uiPressAniKey.enabled = false;

		if ((UnityEngine.Object)this.m_QuitPopup != (UnityEngine.Object)null)
		{
			this.m_QuitPopup.SetActive(false);
		}
		// OnExitGameObject removes these same four names, so the two lists must stay in step.
		LVEventListener.AddListener("OnCancelExit", this);
		LVEventListener.AddListener("OnExitGame", this);
		LVEventListener.AddListener("OnGotoLobby", this);
		LVEventListener.AddListener("OnPatchStart", this);

		this.m_DhtitleLoadText = base.GetComponent<DHTitleLoadText>();
		this.m_uiPatch.enabled = false;
		this.m_PachSlider.enabled = false;
		this.m_PathOKBtn.SetActive(false);
		this.m_PatchPopup.SetActive(false);
		TPlayerPrefs.SetBool("Permission", true);
		this.bTouchScreen = false;
		base.StartCoroutine("IEAds_EventCheck");
	}

	private IEnumerator IEAds_EventCheck()
	{
		
		TPlayerPrefs.SetBool("NetReceiveDone", false);
		TPlayerPrefs.SetBool("PushEventchk", false);
		float fColor = 0f;
		float ft = 0f;
		bool bSwitch = false;
		this.m_uiConnet.color = new Color(1f, 1f, 1f, 0f);
		this.m_uiConnet.enabled = true;
		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_EVENT));
		// Caps the pulsing wait at one second; the following yield on webRequest still waits until
		// the request completes.
		float fTime = Time.time + 1f;
		while (!webRequest.isDone && fTime - Time.time > 0f)
		{
			this.m_uiConnet.color = new Color(1f, 1f, 1f, fColor);
			if (!bSwitch)
			{
				// ft grows by twice deltaTime, so each fade half takes about 0.5 s: at 60 fps ft
				// reaches 1 after 30 frames, then the direction flips and ft resets to 0.
				fColor = Mathf.Lerp(0f, 1f, ft += Time.deltaTime * 2f);
				if (ft >= 1f)
				{
					bSwitch = true;
					ft = 0f;
				}
			}
			else
			{
				fColor = Mathf.Lerp(1f, 0f, ft += Time.deltaTime * 2f);
				if (ft >= 1f)
				{
					bSwitch = false;
					ft = 0f;
				}
			}
			yield return null;
		}
		yield return webRequest;
		this.m_uiConnet.enabled = false;
		try
		{
			bool m_bError = false;
			if (!String.IsNullOrEmpty(webRequest.error))
			{
                Debug.Log("---------------------------break---------------------------");
				 m_bError = true;
			}

			if (!m_bError)
			{
				if (String.IsNullOrEmpty(webRequest.error) || !String.IsNullOrEmpty(webRequest.text))
				{
					string jsonText = webRequest.text;
					if (jsonText != null)
					{
						// Needs at least six fields, e.g. "2:a:b:c:d:1" stores 2 under s3_ievent,
						// the four strings, and event_1_plus_1 = true. Fewer fields or a
						// non-integer throws, and the catch below falls back to the touch prompt.
						this.strperiod = jsonText.Split(new char[]
						{
							':'
						});
						TPlayerPrefs.SetInt("s3_ievent", int.Parse(this.strperiod[0]));
						TPlayerPrefs.SetString("s2m1", this.strperiod[1]);
						TPlayerPrefs.SetString("s2d1", this.strperiod[2]);
						TPlayerPrefs.SetString("s2m2", this.strperiod[3]);
						TPlayerPrefs.SetString("s2d2", this.strperiod[4]);
						if (this.strperiod[5] != null)
						{
							int pluse = int.Parse(this.strperiod[5]);
							// Any positive sixth field turns the flag on; zero or a negative value
							// turns it off.
							if (pluse > 0)
							{
								TPlayerPrefs.SetBool("event_1_plus_1", true);
							}
							else
							{
								TPlayerPrefs.SetBool("event_1_plus_1", false);
							}
						}
						if (this.version_check <= SingltonBase<DHGlobal>.Instance.BUNDLE_VERSION)
						{
							this.m_ObjTestPopUp.SetActive(false);
							base.StartCoroutine("OnPressKeyStart");
						}
						else
						{
							// OnPressKeyStart is not started on this path; the title waits for the
							// OnGotoLobby event, or Escape, which quits while this popup is
							// active.
							OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
							this.m_ObjTestPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(this.m_DhtitleLoadText.GetList(eTitle.EXPLANE_YOUHAVE_UPDATE_FILE), this.m_DhtitleLoadText.GetList(eTitle.OK), this.m_DhtitleLoadText.GetList(eTitle.Title));
							this.m_ObjTestPopUp.SetActive(true);
							
						}
					}
					else
					{
						this.m_ObjTestPopUp.SetActive(false);
						base.StartCoroutine("OnPressKeyStart");
					}
				}
				else
				{
					this.m_ObjTestPopUp.SetActive(false);
					base.StartCoroutine("OnPressKeyStart");
				}
			}
			else
			{
				this.m_ObjTestPopUp.SetActive(false);
				base.StartCoroutine("OnPressKeyStart");
			}
		}
		catch (Exception e)
		{
			Debug.Log("erro+r" + e);
			this.m_ObjTestPopUp.SetActive(false);
			base.StartCoroutine("OnPressKeyStart");
		}
	}

	private void OnPatchStart()
	{
	}

	/// <summary>
	/// Mirrors the four AddListener calls in Start.
	/// </summary>
	protected override void OnExitGameObject()
	{
		LVEventListener.RemoveListener("OnCancelExit", this);
		LVEventListener.RemoveListener("OnExitGame", this);
		LVEventListener.RemoveListener("OnPatchStart", this);
		LVEventListener.RemoveListener("OnGotoLobby", this);
	}

	/// <summary>
	/// Wraps the event type in a Noti_Player tagged with this game object and posts it on the
	/// "PLAYER_NOTIFICATION" channel; here it is used for button-press feedback.
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player noti_Player = new Noti_Player();
		noti_Player.player = base.gameObject;
		noti_Player.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti_Player);
	}

	/// <summary>
	/// Shows the optimizing label, waits 0.25 s, then starts OnPressKeyStart.
	/// </summary>
	private IEnumerator OnDelaytime()
	{
		this.m_uiPressAniKey.enabled = true;
		this.m_uiPressAniKey.text = "Optimizing Game.";
		bool isShown = false;
		float fTime = Time.time + 3f;
		int nCount = 0;
		while (fTime - Time.time > 0f && !isShown)
		{
			isShown = true;
			switch (nCount)
			{
			case 1:
				this.m_uiPressAniKey.text = " Optimizing Game..";
				break;
			case 2:
				this.m_uiPressAniKey.text = "  Optimizing Game...";
				break;
			case 3:
				this.m_uiPressAniKey.text = "   Optimizing Game....";
				break;
			default:
				this.m_uiPressAniKey.text = "Optimizing Game.";
				break;
			}
			if (++nCount > 3)
			{
				nCount = 0;
			}
			yield return new WaitForSeconds(0.25f);
		}
		base.StartCoroutine("OnPressKeyStart");
		yield break;
	}

	private void Update()
	{
		// Escape order: with the update popup active the app quits at once; otherwise the quit
		// popup opens, or closes when it is already shown.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (this.m_ObjTestPopUp.activeInHierarchy)
			{
				Application.Quit();
			}
			else if (!this.m_QuitPopup.activeInHierarchy)
			{

				OnShowExitPopup();
			}
			else
			{
				OnCancelExit();
			}
		}
		else if (this.m_uiPressAniKey.enabled && !this.bTouchScreen && Input.GetMouseButton(0) && !SingltonBase<DHGlobal>.Instance.m_bGameExit)
		{
			// Touches count only while the prompt is enabled and no exit is pending, the same test
			// OnPressKeyStart makes.
			this.bTouchScreen = true;
		}
	}

	/// <summary>
	/// Undoes OnQuitGame: stops it in case it is still waiting on the animation, restores time
	/// scale and audio, clears the global exit flag that blocks touches, and hides the popup.
	/// </summary>
	private void OnCancelExit()
	{

			base.StopCoroutine("OnQuitGame");
			Time.timeScale = 1f;
			AudioListener.pause = false;
			OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
			SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
			m_QuitPopup.SetActive(false);
	}

	/// <summary>
	/// Shows the quit popup and waits until its animation stops or 0.6 s pass before freezing.
	/// </summary>
	private IEnumerator OnQuitGame()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_QuitPopup.SetActive(true);
		m_QuitPopup.GetComponent<DHworldMap_NotiPopUp>().SetText(this.m_DhtitleLoadText.GetList(eTitle.CONTENT), this.m_DhtitleLoadText.GetList(eTitle.OK), this.m_DhtitleLoadText.GetList(eTitle.Title));
		float fTime = Time.time + 0.6f;
		while (this.m_QuitPopup.GetComponent<DHworldMap_NotiPopUp>().m_Animation.isPlaying && fTime - Time.time > 0f)
		{
			yield return new WaitForEndOfFrame();
		}
		// Freezing only after the wait lets the popup animation play out; OnCancelExit sets
		// timeScale back to 1.
		Time.timeScale = 0f;
		AudioListener.pause = true;
		yield break;
	}

	private void OnShowExitPopup()
	{
		
		base.StartCoroutine("OnQuitGame");
	}

	/// <summary>
	/// Hiding the update popup first matters, because OnPressKeyStart changes scene only while that
	/// popup is inactive.
	/// </summary>
	private void OnGotoLobby()
	{
		this.m_ObjTestPopUp.SetActive(false);
		base.StartCoroutine("OnPressKeyStart");
	}

	private void OnExitGame()
	{
		Application.Quit();
	}

	public IEnumerator OnPressKeyStart()
	{
		Debug.Log("============" + string.IsNullOrEmpty(TPlayerPrefs.GetString("PlayerName", string.Empty)));
		// Starts the blacklist check only when a player name is stored for the current slot, or
		// for the global name for the first hero (WARRIOR).
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			if (!string.IsNullOrEmpty(TPlayerPrefs.GetString("PlayerName", string.Empty)))
			{
				base.StartCoroutine(SingltonBase<DHGlobal>.Instance.IECheckBlackList());
			}
		}
		else if (!string.IsNullOrEmpty(TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty)))
		{
			base.StartCoroutine(SingltonBase<DHGlobal>.Instance.IECheckBlackList());
		}
		float fColor = 0f;
		float ft = 0f;
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
		bool bSwitch = false;
		this.bTouchScreen = false;
		this.m_uiPressAniKey.color = new Color(1f, 1f, 1f, 0f);
		this.m_uiPressAniKey.enabled = true;
		while (!this.bTouchScreen)
		{
			this.m_uiPressAniKey.color = new Color(1f, 1f, 1f, fColor);
			if (!bSwitch)
			{
				// Here ft advances by deltaTime alone, so each fade half takes about one second,
				// twice as long as the connecting pulse.
				fColor = Mathf.Lerp(0f, 1f, ft += Time.deltaTime);
				if (ft >= 1f)
				{
					bSwitch = true;
					ft = 0f;
				}
			}
			else
			{
				fColor = Mathf.Lerp(1f, 0f, ft += Time.deltaTime);
				if (ft >= 1f)
				{
					bSwitch = false;
					ft = 0f;
				}
			}
			// Polls the mouse here as well as in Update; a pending exit blocks the touch.
			if (Input.GetMouseButton(0) && !SingltonBase<DHGlobal>.Instance.m_bGameExit)
			{
				this.bTouchScreen = true;
			}
			yield return new WaitForEndOfFrame();
		}
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// With the update popup open the tap only posts the press event and the coroutine ends
		// without a scene change.
		if (!this.m_ObjTestPopUp.activeInHierarchy)
		{
			this.MoveDirectScene("DHLobby");
		}
		yield break;
	}

	/// <summary>
	/// Records the current loading scene as the previous one, sets SceneName as the target, and
	/// loads the loader scene additively.
	/// </summary>
	private void MoveDirectScene(string SceneName)
	{
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName;
        UnityEngine.SceneManagement.SceneManager.LoadScene("DHAdsLoaderScene", UnityEngine.SceneManagement.LoadSceneMode.Additive);
	}

	/// <summary>
	/// Requests an interstitial unless "noadsok" is set, then polls every frame for up to 2 s and
	/// shows it once loaded. For HANGLE a request is made only when s3_iads is positive; otherwise
	/// another plugin's interstitial is shown at once. For HANGLE with "noadsok" set the loop runs
	/// the full 2 s, while other languages leave on the first pass.
	/// </summary>
	private IEnumerator OnAdsCheck()
	{
		SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
		int iIndexAds = TPlayerPrefs.GetInt("s3_iads", 0);
		bool m_bAds = false;
		float fTime = Time.time + 2f;
		if (!TPlayerPrefs.GetBool("noadsok", false))
		{
			if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
			{
				if (iIndexAds > 0)
				{
					SingltonBase<DHGlobal>.Instance.RequestInterstitial();
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.RequestInterstitial();
			}
		}
		while (fTime - Time.time > 0f && !m_bAds)
		{
			if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
			{
				if (!TPlayerPrefs.GetBool("noadsok", false))
				{
					if (iIndexAds > 0)
					{
						if (SingltonBase<DHGlobal>.Instance.OnIsLoading())
						{
							SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
							m_bAds = true;
						}
					}
					else
					{
						m_bAds = true;
						TnkAd.Plugin.Instance.prepareInterstitialAdForCPC();
						TnkAd.Plugin.Instance.showInterstitialAd();
					}
				}
			}
			else if (!TPlayerPrefs.GetBool("noadsok", false))
			{
				if (SingltonBase<DHGlobal>.Instance.OnIsLoading())
				{
					SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
					m_bAds = true;
				}
			}
			else
			{
				m_bAds = true;
			}
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}
}
