using UnityEngine;
using DungeonDLL;

/// <summary>
/// Result board of a battle. It holds the item atlases, one per eParts value, that the reward
/// icons are drawn from. It observes "OnSwitchWinLose": a story stage won is scored and paid here,
/// and the board shows the way out that fits the result (exit, once more, the gem revive, the shop
/// when gems are short).
/// </summary>
public class UIGameResult : MonoBehaviour
{
	public UIAtlas[] m_uiAtlas;

	public UILabel m_uiScore;
	public UILabel m_uiGold;
	public GameObject m_objExit;
	public GameObject m_objOnceMore;
	public GameObject m_objRevive;
	public GameObject m_objNeedGemPopup;

	bool m_bTierClear;

	/// <summary>
	/// Returns null for an order outside the array, which leaves the sprite with no atlas.
	/// </summary>
	public UIAtlas GetAtals(int Order)
	{
		if (m_uiAtlas == null || Order < 0 || Order >= m_uiAtlas.Length)
			return null;

		return m_uiAtlas[Order];
	}

	void Start()
	{
		DHNotificationCenter.instance.AddObserver(this, OnSwitchWinLose, "OnSwitchWinLose");
		OnShowBoard(false);
		m_objNeedGemPopup.SetActive(false);
	}

	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnSwitchWinLose");
		// After a tier's last stage the exit to the world map goes through the clear screen.
		if (m_bTierClear && DHGlobal.m_LoadingSceneName == "DHWorldMap")
			DHGlobal.m_LoadingSceneName = "DHClearMode";
	}

	void OnShowBoard(bool InShow)
	{
		m_objExit.SetActive(InShow);
		m_objOnceMore.SetActive(false);
		m_objRevive.SetActive(false);
	}

	void OnSwitchWinLose(object obj)
	{
		eGameResult result = (eGameResult)obj;
		if (result == eGameResult.GOTO_SHOP_POPUP)
		{
			m_objNeedGemPopup.SetActive(true);
			return;
		}
		m_objNeedGemPopup.SetActive(false);
		OnShowBoard(result != eGameResult.REVIVAL);
		eID exit = eID.GOTO_MENU;
		switch (result)
		{
			case eGameResult.WIN:
				// a boss raid's win is no story stage's (the raid is entered again through its lobby)
				if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
					OnStageWin();
				break;
			case eGameResult.LOSE:
				m_objRevive.SetActive(true);
				break;
			case eGameResult.CRACK_OF_TIME:
				exit = eID.GOTO_CRACK_OF_TIME_LOBBY;
				break;
		}
		m_objExit.GetComponent<DHButtoneBase>().m_eID = exit;
	}

	/// <summary>
	/// A story stage won: its score, the reached chapter and time, the gold picked up, the reward
	/// item and the picked-up items are saved. Keys of the heroes after the warrior end in "_index".
	/// </summary>
	void OnStageWin()
	{
		DHGlobal global = SingltonBase<DHGlobal>.Instance;
		string tail = DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR ? "" : "_" + (int)DHGlobal.g_CurrentPlayerIndex;
		int chapter = TPlayerPrefs.GetInt("cur_chap_normal" + tail, 0);
		int stage = TPlayerPrefs.GetInt("cur_stag_normal" + tail, 0);

		// Score: 1 after a revive, otherwise 2 to 4 by the share of health left (below a third,
		// below two thirds, above).
		int score = 1;
		if (!TPlayerPrefs.GetBool("Revival", false))
			score = 2 + Mathf.Clamp((int)(3f * (float)global.g_CharactorInfo.fHP / DHCharacterInfo.g_fGetHealth()), 0, 2);
		string key = chapter + "_" + stage + tail;
		TPlayerPrefs.SetInt("curr_normal_score" + key, score);
		if (score > TPlayerPrefs.GetInt("max_normal_score" + key, 0))
			TPlayerPrefs.SetInt("max_normal_score" + key, score);
		if (chapter > TPlayerPrefs.GetInt("Reachchpter" + tail, 0))
			TPlayerPrefs.SetInt("Reachchpter" + tail, chapter);
		int seconds = DHGameTimer.GetTotalTime();
		int best = TPlayerPrefs.GetInt("best_second" + tail, 0);
		if (best == 0 || seconds < best)
			TPlayerPrefs.SetInt("best_second" + tail, seconds);

		TPlayerPrefs.SetEncryptGold(TPlayerPrefs.GetEncryptGold() + global.InGameTempGoldCoin);
		m_uiGold.text = "" + global.InGameTempGoldCoin;
		global.InGameTempGoldCoin = 0;
		m_uiScore.text = "" + score;

		foreach (PartsItem item in global.fMountOfExpArr)
			DHUtilityItem.AddItemToPlayer(item);
		DHUtilityItem.AddItemToPlayer(DHUtilityItem.GetEquipItem(), DHUtilityItem.GetCurrentItemLevel(true));
		global.fMountOfExpArr.Clear();
		global.SaveDataAll();

		m_objOnceMore.SetActive(true);
		// The last stage of chapters 5, 10, 15 and 20 closes a tier (DHClearMode unlocks the next).
		m_bTierClear = stage == 9 && chapter % 5 == 0;
	}
}
