using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Explore mode lobby (ExploreModeLobby), the twin of DHCrackOfTimeLobby: the clear-time ranking (LOAD_EXPLORE_LOBBY,
/// the records that SAVE_EXPLORE_DATA uploads, one DHExploreRank row each), the player's own record, a visit to a
/// ranked player, the way back to town and the start, which opens the level select EXploreChapter (ExploreLvScene).
/// </summary>
public class DHExploreModeLobby : MonoBehaviour
{
	public GameObject m_objMainLobby;
	public GameObject m_objViewPlayer;
	public UIGrid m_grid;

	public UILabel m_uiTitle;
	public UILabel m_uiGameStart;
	public UILabel m_uiGotoTown;
	public UILabel m_uiMyRankInfo;
	public UILabel m_uiMyName;
	public UILabel m_uiMyLv;
	public UILabel m_uiMyClearTime;
	public UILabel m_uiListCount;
	public UISprite m_sprNoWifi;

	DHExploreLobbyLoadText m_ExploreLobbyLoadText;

	private void Awake()
	{
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.EXPLORE_LOBBY;
	}

	private void OnEnable()
	{
		m_objMainLobby.SetActive(true);
		m_objViewPlayer.SetActive(false);
	}

	private void Start()
	{
		m_ExploreLobbyLoadText = GetComponent<DHExploreLobbyLoadText>();
		m_uiTitle.text = m_ExploreLobbyLoadText.GetList(eExploreLobby.TITLE);
		m_uiGameStart.text = m_ExploreLobbyLoadText.GetList(eExploreLobby.GAME_START);
		m_uiGotoTown.text = m_ExploreLobbyLoadText.GetList(eExploreLobby.GOTO_TOWN);
		m_uiMyRankInfo.text = m_ExploreLobbyLoadText.GetList(eExploreLobby.MY_RANKINFO);
		// The warrior's keys have no suffix; the other players' end in their number, as OnSendDataToServer saves them.
		string suffix = DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR ? string.Empty : "_" + (int)DHGlobal.g_CurrentPlayerIndex;
		m_uiMyName.text = m_ExploreLobbyLoadText.GetList(eExploreLobby.MY_NAME) + ":" + (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR
			? TPlayerPrefs.GetString("PlayerName", string.Empty) : TPlayerPrefs.GetString("curPlayername" + suffix, string.Empty));
		m_uiMyLv.text = m_ExploreLobbyLoadText.GetList(eExploreLobby.STEP) + ":" + TPlayerPrefs.GetInt("ExploreLv_Last" + suffix, 0);
		m_uiMyClearTime.text = m_ExploreLobbyLoadText.GetList(eExploreLobby.MY_CLEAR_TIME) + ":" + TPlayerPrefs.GetInt("ExClearTime" + suffix, 0);
		LVEventListener.AddListener("OnExitFriendView", this);
		LVEventListener.AddListener("OnShowPlayer", this);
		LVEventListener.AddListener("OnGotoTown", this);
		LVEventListener.AddListener("OnGotoExploreLv", this);
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
		StartCoroutine("ReceiveData");
	}

	private void OnDestroy()
	{
		LVEventListener.RemoveListener("OnExitFriendView", this);
		LVEventListener.RemoveListener("OnShowPlayer", this);
		LVEventListener.RemoveListener("OnGotoTown", this);
		LVEventListener.RemoveListener("OnGotoExploreLv", this);
	}

	/// <summary>
	/// The ranking: '$'-separated records "name:hm_lv:player_lv:cleartime:chpter:country_code:player_type"; an
	/// error or an empty list shows the no-network sign.
	/// </summary>
	private IEnumerator ReceiveData()
	{
		WWW receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_EXPLORE_LOBBY));
		yield return receive_data;
		if (!string.IsNullOrEmpty(receive_data.error) || string.IsNullOrEmpty(receive_data.text))
		{
			m_sprNoWifi.enabled = true;
			m_uiListCount.text = "( 0 )";
			yield break;
		}
		string[] records = receive_data.text.Split('$');
		int count = 0;
		foreach (string record in records)
		{
			string[] field = record.Split(':');
			if (field.Length < 7)
				continue;
			count++;
			GameObject row = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/ExploreRankElement"), Vector3.zero, Quaternion.identity);
			DHExploreRank rank = row.GetComponent<DHExploreRank>();
			rank.uirank.text = count.ToString();
			rank.uiLabelName.text = field[0];
			rank.uilabelNo.text = "Lv." + field[2];
			rank.uiPlayTime.text = field[3];
			rank.uilabechp.text = field[4];
			rank.m_sprNation.spriteName = field[5];
			// The row's info button passes the player's name to OnShowPlayer.
			rank.m_sprShowInfo.GetComponent<LVUIEventListener>().m_OnClickParam = field[0];
			row.transform.parent = m_grid.transform;
			row.transform.localScale = Vector3.one;
		}
		m_grid.repositionNow = true;
		m_uiListCount.text = "(" + count + ")";
		receive_data.Dispose();
	}

	private void OnExitFriendView()
	{
		m_objMainLobby.SetActive(true);
		m_objViewPlayer.SetActive(false);
	}

	private void OnShowPlayer(string strPlayerName)
	{
		m_objMainLobby.SetActive(false);
		m_objViewPlayer.SetActive(true);
		m_objViewPlayer.GetComponent<DHVisitExploreModePlayer>().OnShowPlayer(strPlayerName);
	}

	private void OnGotoTown()
	{
		SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = "DHTown_";
		SceneManager.LoadScene("DHLoaderScene");
	}

	private void OnGotoExploreLv()
	{
		SceneManager.LoadScene("ExploreLvScene");
	}

	private void LateUpdate()
	{
		// Escape, the Android back button, goes back to town.
		if (Input.GetKeyDown(KeyCode.Escape))
			OnGotoTown();
	}
}
