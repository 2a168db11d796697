/*
 * Runs the time-attack lobby. Awake sets the game mode. OnEnable shows the main panel and creates
 * the UI sound manager if none exists. Start registers eight LVEventListener event names, each
 * matching a private method here, and observes "OnFinisiList" to learn the total entry count. It
 * then builds a table of scroll stops and springs the grid panel to page 1. The arrows move
 * between pages of four entries and update a "(page/total)" label. OnDestroy removes the same
 * registrations, and Escape in LateUpdate drives the exit path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DHCrackOfTimeLobby : MonoBehaviour, ISoundMessage
{
	public GameObject m_objMainLobby;

	public GameObject m_objViewPlayer;

	public GameObject m_UIGridPannel;

	public UILabel m_iuCounttext;

	public DHInfiniteLobbyLoadText m_InfiniteLobbyLoadText;

	/// <summary>
	/// Total entries reported through OnFinisiList; each page holds four.
	/// </summary>
	private int nCountToTal;

	/// <summary>
	/// Scroll y for each page, indexed by page number minus one.
	/// </summary>
	private int[] ChapterPosition;

	/// <summary>
	/// One-based current page; the arrow handlers keep it at least 1.
	/// </summary>
	private int Chapter_Index = 1;

	private void OnDestroy()
	{
		this.OnExit();
	}

	private void Start()
	{
		this.Initialize();
		base.StartCoroutine("OnRemoveAds");
	}

	/// <summary>
	/// Hides both banners at once and again after 25 s, so a banner shown in between is hidden as
	/// well.
	/// </summary>
	private IEnumerator OnRemoveAds()
	{
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
		yield return new WaitForSeconds(25f);
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
		yield break;
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		this.m_objMainLobby.SetActive(true);
		this.m_objViewPlayer.SetActive(false);
		// A sound manager is only created when no object named "UISoundManager" exists; the name
		// set in OnCreateSound is what lets this lookup find it the next time the lobby is
		// enabled.
		GameObject x = GameObject.Find("UISoundManager");
		if (x == null)
		{
			this.OnCreateSound();
		}
	}

	protected void OnCreateSound()
	{
		SingltonBase<DHGlobal>.Instance.g_bMenuScene = true;
		GameObject obj = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"), Vector3.zero, Quaternion.identity) as GameObject;
		obj.GetComponent<DHUISoundManager>().ChangeBGM("Sound/BGM/epic-explorers");
		obj.name = "UISoundManager";
		obj.GetComponent<DHUISoundManager>().CreateEF();
	}

	private void Awake()
	{
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.TIME_ATTACK_LOBBY;
	}

	public void CrateText()
	{
		this.m_InfiniteLobbyLoadText = base.GetComponent<DHInfiniteLobbyLoadText>();
	}

	/// <summary>
	/// Wraps the event in a Noti_Player, with this lobby's GameObject as the player, and posts it
	/// under "PLAYER_NOTIFICATION".
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player noti_Player = new Noti_Player();
		noti_Player.player = base.gameObject;
		noti_Player.playerEvent = DHPlayerEvent.Create(EventType);
		DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti_Player);
	}

	protected void Initialize()
	{
		this.CrateText();
		LVEventListener.AddListener("OnExitFriendView", this);
		LVEventListener.AddListener("OnShowPlayer", this);
		LVEventListener.AddListener("OnGotoTown", this);
		LVEventListener.AddListener("OnGotoCrackOfTime", this);
		LVEventListener.AddListener("OnExitGame", this);
		LVEventListener.AddListener("OnCancelExit", this);
		LVEventListener.AddListener("OnRightArrow", this);
		LVEventListener.AddListener("OnLeftArrow", this);
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, new DungeonDLL.DHNotificationCenter.NTCFunction(this.OnFinisiList), "OnFinisiList");
		// One scroll stop per page, 390 units apart starting at -220: page 1 is -220 and page 3 is
		// 560. The array grows when paging goes past 30 pages.
		this.ChapterPosition = new int[30];
		for (int i = 0; i < 30; i++)
		{
			this.ChapterPosition[i] = -220 + i * 390;
		}
		// Chapter_Index is still 1 here, so the panel springs to y = -220 with strength 5.
		Vector3 pos = new Vector3(0f, (float)this.ChapterPosition[this.Chapter_Index - 1], 0f);
		SpringPanel.Begin(this.m_UIGridPannel, pos, 5f);
	}

	protected void OnExit()
	{
		// Must list the same names as Initialize; any name left registered would still point at
		// this destroyed lobby.
		LVEventListener.RemoveListener("OnExitFriendView", this);
		LVEventListener.RemoveListener("OnShowPlayer", this);
		LVEventListener.RemoveListener("OnGotoTown", this);
		LVEventListener.RemoveListener("OnGotoCrackOfTime", this);
		LVEventListener.RemoveListener("OnExitGame", this);
		LVEventListener.RemoveListener("OnCancelExit", this);
		LVEventListener.RemoveListener("OnRightArrow", this);
		LVEventListener.RemoveListener("OnLeftArrow", this);
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnFinisiList");
	}

	private void ResetListCount()
	{
		// Integer division plus one, for example 10 entries give 10/4+1 = 3 pages, and 8 entries
		// also give 3. The current page is not re-clamped here.
		SingltonBase<DHGlobal>.Instance.g_iUIGridCount = this.nCountToTal / 4 + 1;
		this.m_iuCounttext.text = string.Concat(new object[]
		{
			"(",
			this.Chapter_Index,
			"/",
			SingltonBase<DHGlobal>.Instance.g_iUIGridCount,
			")"
		});
	}

	private void OnExitFriendView()
	{
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.m_objMainLobby.SetActive(true);
		this.m_objViewPlayer.SetActive(false);
	}

	private void OnFinisiList(object onj)
	{
		// The unboxing cast throws InvalidCastException unless the payload is a boxed int.
		this.nCountToTal = (int)onj;
		this.ResetListCount();
	}

	private void OnLeftArrow()
	{
		this.Chapter_Index--;
		if (this.Chapter_Index <= 1)
		{
			this.Chapter_Index = 1;
		}
		this.m_iuCounttext.text = string.Concat(new object[]
		{
			"(",
			this.Chapter_Index,
			"/",
			SingltonBase<DHGlobal>.Instance.g_iUIGridCount,
			")"
		});
		// The lower clamp keeps the index at least 1, so the lookup stays in range.
		Vector3 pos = new Vector3(0f, (float)this.ChapterPosition[this.Chapter_Index - 1], 0f);
		SpringPanel.Begin(this.m_UIGridPannel, pos, 5f);
	}

	private void OnRightArrow()
	{
		this.Chapter_Index++;
		// Clamps to the page count from the last list update; only the upper side is limited here.
		if (this.Chapter_Index >= SingltonBase<DHGlobal>.Instance.g_iUIGridCount)
		{
			this.Chapter_Index = SingltonBase<DHGlobal>.Instance.g_iUIGridCount;
		}
		// The table grows on demand. For example, reaching page 31 resizes it to 31 slots and
		// fills slot 30 with -220 + 30 × 390 = 11480.
		if (this.Chapter_Index > this.ChapterPosition.Length)
		{
			int oldLength = this.ChapterPosition.Length;
			Array.Resize<int>(ref this.ChapterPosition, this.Chapter_Index);
			for (int i = oldLength; i < this.Chapter_Index; i++)
			{
				this.ChapterPosition[i] = -220 + i * 390;
			}
		}
		this.m_iuCounttext.text = string.Concat(new object[]
		{
			"(",
			this.Chapter_Index,
			"/",
			SingltonBase<DHGlobal>.Instance.g_iUIGridCount,
			")"
		});
		Vector3 pos = new Vector3(0f, (float)this.ChapterPosition[this.Chapter_Index - 1], 0f);
		SpringPanel.Begin(this.m_UIGridPannel, pos, 5f);
	}

	private void OnGotoTown()
	{
		SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		if (string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName))
		{
			DHGlobal.m_LoadingSceneName = "DHCrackOfTimeLobby";
		}
		DHGlobal.m_LoadingSceneName = "DHTown_";
		SceneManager.LoadScene("DHLoaderScene");
	}

	private void OnGotoCrackOfTime()
	{
		SceneManager.LoadScene("TimeAttackLvScene");
	}

	private void OnShowPlayer(string strPlayerName)
	{
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.m_objMainLobby.SetActive(false);
		this.m_objViewPlayer.SetActive(true);
		this.m_objViewPlayer.GetComponent<DHVisitTimeAttackPlayer>().OnShowPlayer(strPlayerName);
	}

	private void LateUpdate()
	{
		// The first Escape sets m_bGameExit and calls OnExitGamePopup, which loads the town
		// through the loader. A second Escape before the scene changes runs OnCancelExit and
		// clears the flag.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!SingltonBase<DHGlobal>.Instance.m_bGameExit)
			{
				SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
				this.OnExitGamePopup();
			}
			else
			{
				this.OnCancelExit();
			}
		}
	}

	private void OnExitGame()
	{
		// Time scale and audio pause are reset before leaving, so the next scene does not start
		// frozen or muted if either was changed.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		this.OnGotoTown();
	}

	private void OnCancelExit()
	{
		SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
		Time.timeScale = 1f;
		AudioListener.pause = false;
		Debug.Log("OnCancelExit");
	}

	private void OnExitGamePopup()
	{
		// Follows the same handoff as the other scene changes: the old target is kept as previous,
		// the town becomes the target, and the loader scene is loaded.
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = "DHTown_";
		SceneManager.LoadScene("DHLoaderScene");
	}
}
