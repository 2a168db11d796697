using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DungeonDLL;

/// <summary>
/// World map. The stage buttons of the BWChapter_N screens carry "chapter_stage" as their click
/// parameter (e.g. "1_3"); picking an open stage spends one entry key (DHStaminaTimer.OnUseOn) and
/// loads DHChapterC_S in
/// the chosen difficulty. The difficulty is kept in DHGlobal.g_eStageGameMode and in the saved
/// "hardmode", "heromode" and "hellmode" flags the chapter screens read. The chapter number saved
/// as "cur_chap_normal" counts through the tiers, 1-5 normal, 6-10 hard, 11-15 hero and 16-20
/// hell, which is what DHClearMode checks to unlock the next tier.
/// </summary>
public class DHWorldMapManager : MonoBehaviour
{
	public GameObject m_objNeedKeyPopup;
	public GameObject m_objTutorialRing;

	void Awake()
	{
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
		// The chapter screens check their stages against g_eStageGameMode, so it follows the saved
		// flags before they are enabled. Hell wins over hero and hero over hard, as in BWChapterBase.
		if (TPlayerPrefs.GetBool(Key("hellmode"), false))
			SingltonBase<DHGlobal>.Instance.g_eStageGameMode = eMode.HELL_GATE;
		else if (TPlayerPrefs.GetBool(Key("heromode"), false))
			SingltonBase<DHGlobal>.Instance.g_eStageGameMode = eMode.HERO;
		else if (TPlayerPrefs.GetBool(Key("hardmode"), false))
			SingltonBase<DHGlobal>.Instance.g_eStageGameMode = eMode.HARD;
		else
			SingltonBase<DHGlobal>.Instance.g_eStageGameMode = eMode.NORMAL;
	}

	void Start()
	{
		LVEventListener.AddListener("OnSelectStage", this);
		LVEventListener.AddListener("OnSelectMode", this);
		LVEventListener.AddListener("OnBackToTown", this);
		LVEventListener.AddListener("OnGotoSkill", this);
		LVEventListener.AddListener("OnGotoPvp", this);

		if (m_objTutorialRing != null)
			m_objTutorialRing.SetActive(false);
		// Until the first stage has been played, the world map tutorial talks the hero into it.
		if (!TPlayerPrefs.GetBool("tutor_stage1", false))
			StartCoroutine("IEStartTutorial");
	}

	/// <summary>
	/// Waits a frame so DHTutorial_Worldmap has registered for the talk in its own Start.
	/// </summary>
	IEnumerator IEStartTutorial()
	{
		yield return new WaitForEndOfFrame();
		DHNotificationCenter.instance.PostNotification("OnInGameTalk", (int)InGameTalk.STAGE_BOSS_CHAP_BEGIN);
	}

	void OnDestroy()
	{
		LVEventListener.RemoveListener("OnSelectStage", this);
		LVEventListener.RemoveListener("OnSelectMode", this);
		LVEventListener.RemoveListener("OnBackToTown", this);
		LVEventListener.RemoveListener("OnGotoSkill", this);
		LVEventListener.RemoveListener("OnGotoPvp", this);
	}

	/// <summary>
	/// Progress is saved when going to background or quitting, as DHUIManagerBase does.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
			SingltonBase<DHGlobal>.Instance.SaveDataAll();
		DHStaminaTimer.OnPauseTimer(pauseStatus);
		DHMissionManager.OnMissionPauseTimer(pauseStatus);
	}

	void OnApplicationQuit()
	{
		SingltonBase<DHGlobal>.Instance.SaveDataAll();
	}

	/// <summary>
	/// The warrior uses the plain key; any other hero adds "_" and its index.
	/// </summary>
	static string Key(string InKey)
	{
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			return InKey;
		return InKey + "_" + (int)DHGlobal.g_CurrentPlayerIndex;
	}

	static string ModeName(eMode InMode)
	{
		switch (InMode)
		{
			case eMode.HARD:		return "hard";
			case eMode.HERO:		return "hero";
			case eMode.HELL_GATE:	return "hell";
		}
		return "normal";
	}

	static int ModeTier(eMode InMode)
	{
		switch (InMode)
		{
			case eMode.HARD:		return 1;
			case eMode.HERO:		return 2;
			case eMode.HELL_GATE:	return 3;
		}
		return 0;
	}

	/// <summary>
	/// Page 1 of the world map tutorial: the ring shows the stage to tap.
	/// </summary>
	public void OnTutorialRing()
	{
		if (m_objTutorialRing != null)
			m_objTutorialRing.SetActive(true);
	}

	/// <summary>
	/// Difficulty buttons send "NORMAL", "HARD", "HERO" or "HELL_GATE". A tier opens when the last
	/// chapter of the one before is cleared (DHClearMode): hard with "open_hmode", hero with
	/// "heromode_open", hell with "hellmode_open".
	/// </summary>
	void OnSelectMode(string strMode)
	{
		eMode mode = (eMode)System.Enum.Parse(typeof(eMode), strMode);
		if (mode == eMode.HARD && !TPlayerPrefs.GetBool(Key("open_hmode"), false))
			return;
		if (mode == eMode.HERO && !TPlayerPrefs.GetBool(Key("heromode_open"), false))
			return;
		if (mode == eMode.HELL_GATE && !TPlayerPrefs.GetBool(Key("hellmode_open"), false))
			return;

		SingltonBase<DHGlobal>.Instance.g_eStageGameMode = mode;
		TPlayerPrefs.SetBool(Key("hardmode"), mode == eMode.HARD);
		TPlayerPrefs.SetBool(Key("heromode"), mode == eMode.HERO);
		TPlayerPrefs.SetBool(Key("hellmode"), mode == eMode.HELL_GATE);
		DHNotificationCenter.instance.PostNotification("OnUpdateChapterList", (int)mode);
	}

	/// <summary>
	/// Starts stage "C_S" when it is open and an entry key is left. Stage 1 of chapter 1 is always
	/// open, the others need their "chap_mode_C_S" flag, which the clear of the stage before sets
	/// through m_NextChapterOpenName.
	/// </summary>
	void OnSelectStage(string strChapterStage)
	{
		string[] parts = strChapterStage.Split('_');
		int iChapter = int.Parse(parts[0]);
		int iStage = int.Parse(parts[1]);
		eMode mode = SingltonBase<DHGlobal>.Instance.g_eStageGameMode;
		string strMode = ModeName(mode);

		if (!(iChapter == 1 && iStage == 1) && !TPlayerPrefs.GetBool(Key("chap_" + strMode + "_" + iChapter + "_" + iStage), false))
			return;

		// 입장키 소모: DHStaminaTimer takes one key of this hero and starts its refill countdown again
		if (!DHStaminaTimer.OnUseOn())
		{
			if (m_objNeedKeyPopup != null)
				m_objNeedKeyPopup.SetActive(true);
			return;
		}

		if (m_objTutorialRing != null)
			m_objTutorialRing.SetActive(false);

		TPlayerPrefs.SetInt(Key("cur_chap_normal"), iChapter + 5 * ModeTier(mode));
		TPlayerPrefs.SetInt(Key("cur_stag_normal"), iStage);

		// Stage 9 is the chapter's boss; its clear opens stage 1 of the next chapter.
		if (iStage < 9)
			SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = Key("chap_" + strMode + "_" + iChapter + "_" + (iStage + 1));
		else
			SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = Key("chap_" + strMode + "_" + (iChapter + 1) + "_1");

		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
		// The potions in stock go into the stage; DHGlobal.AddRestOfMana_HP puts back what is left.
		SingltonBase<DHGlobal>.Instance.g_iHPotionCount += TPlayerPrefs.GetInt("h_potion", 0);
		SingltonBase<DHGlobal>.Instance.g_iManaCount += TPlayerPrefs.GetInt("m_potion", 0);
		TPlayerPrefs.SetInt("h_potion", 0);
		TPlayerPrefs.SetInt("m_potion", 0);
		TPlayerPrefs.Save();
		MoveScene("DHChapter" + iChapter + "_" + iStage);
	}

	void OnBackToTown()
	{
		MoveScene("DHTown_");
	}

	/// <summary>
	/// The skill icon (SKILL_ICON_TITLE): the skill room, which comes back here.
	/// </summary>
	void OnGotoSkill()
	{
		MoveScene("SkillScene");
	}

	/// <summary>
	/// The PvP entry: the PvP lobby, which exits back here (its entry by key or gems goes on to
	/// the matchmaking of PVP_EnterScene). No lock of PvP is named in the game (PVP_LOCK_MSG has no
	/// caller), so it always opens.
	/// </summary>
	void OnGotoPvp()
	{
		MoveScene("PVP_LobbyScene");
	}

	void MoveScene(string SceneName)
	{
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName;
		SceneManager.LoadScene("DHLoaderScene");
	}
}
