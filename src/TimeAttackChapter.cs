using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Level select screen for time attack (TimeAttackLvScene), the twin of EXploreChapter. The chosen step is
/// saved as "TimeAtkLv" for the warrior and "TimeAtkLv_{player}" for the others, which CrackOfTimeEnemyManager
/// and DHGlobal.OnSendDataToServer read. Buttons reach the handlers below by name through LVEventListener.
/// </summary>
public class TimeAttackChapter : MonoBehaviour
{
	public UILabel m_title;
	public UILabel m_content;
	public UILabel m_ok;
	/// <summary>One step button each, labelled from TimeAtkInfoTable (row i + 1).</summary>
	public UILabel[] m_uiSteps;
	public Transform m_SelectedSpark;

	DHTimeAttackLoadTxt m_TimeAttackLoadTxt;

	void Start()
	{
		m_TimeAttackLoadTxt = GetComponent<DHTimeAttackLoadTxt>();
		m_title.text = m_TimeAttackLoadTxt.GetList(eTimeAtk.LEVEL_SELECT_TITLE);
		m_content.text = m_TimeAttackLoadTxt.GetList(eTimeAtk.LEVEL_SELCCT_CONTENT);
		m_ok.text = m_TimeAttackLoadTxt.GetList(eTimeAtk.OK);
		for (int i = 0; i < m_uiSteps.Length; i++)
			m_uiSteps[i].text = m_TimeAttackLoadTxt.GetList(eTimeAtk.STEP) + " " + DHGlobal.s_ScriptCSVPool.TimeAtkInfoTable[i + 1].iSTEP;
		LVEventListener.AddListener("OnSelectLv", this);
		LVEventListener.AddListener("BackToLobby", this);
		LVEventListener.AddListener("OnGotoCrackOfTime", this);
		// The selection goes back to step 1 each time this screen opens.
		OnSelectLv("1");
	}

	void OnDestroy()
	{
		LVEventListener.RemoveListener("OnSelectLv", this);
		LVEventListener.RemoveListener("BackToLobby", this);
		LVEventListener.RemoveListener("OnGotoCrackOfTime", this);
	}

	void LateUpdate()
	{
		// Escape, the Android back button, returns to the lobby.
		if (Input.GetKeyDown(KeyCode.Escape))
			BackToLobby();
	}

	void OnSelectLv(string strLv)
	{
		int iLv = int.Parse(strLv);
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			TPlayerPrefs.SetInt("TimeAtkLv", iLv);
		else
			TPlayerPrefs.SetInt("TimeAtkLv_" + (int)DHGlobal.g_CurrentPlayerIndex, iLv);
		if (m_SelectedSpark != null && iLv >= 1 && iLv <= m_uiSteps.Length)
		{
			m_SelectedSpark.parent = m_uiSteps[iLv - 1].transform;
			m_SelectedSpark.localPosition = Vector3.zero;
		}
	}

	void BackToLobby()
	{
		SceneManager.LoadScene("DHCrackOfTimeLobby");
	}

	void OnGotoCrackOfTime()
	{
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill = 0;
		SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond = 0;
		// The loader scene reads this name, so it must be set before the load.
		DHGlobal.m_LoadingSceneName = "CrackOfTime_Scene";
		SceneManager.LoadScene("DHLoaderScene");
	}
}
