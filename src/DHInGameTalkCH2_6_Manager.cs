/*
 * Runs a second chapter's boss-stage dialogue with the same handshake as
 * DHInGameTalkCH1_6_Manager: a coroutine fades each line in and out, and OnUpdate advances
 * nIndexNext on a mouse-button release. The end-of-talk cleanup is done inline in OnUpdate instead
 * of through OnBossTalkEnd. The monster camera object is toggled directly with SetActive. The
 * opening talk reads a fixed ten lines, while the closing talk reads the whole text and logs the
 * page range it found.
 */
using System.Collections;
using DungeonDLL;
using UnityEngine;

public class DHInGameTalkCH2_6_Manager : DHBossStageTalkBase
{
	/// <summary>
	/// The payload must be a boxed int. States other than the two handled ones are still stored,
	/// and OnUpdate then treats them as the closing talk.
	/// </summary>
	protected override void OnInGameTalk(object Inobjec)
	{
		InGameTalk inGameTalk = (InGameTalk)(int)Inobjec;
		m_TalkSate = inGameTalk;
		switch (m_TalkSate)
		{
		case InGameTalk.STAGE_BOSS_CHAP_BEGIN:
			StartCoroutine("OnStartStageBoss_CH_Begin");
			break;
		case InGameTalk.STAGE_BOSS_CHAP_END_TALK_START:
			StartCoroutine("OnStartStageBoss_CH_GameEnd");
			break;
		}
	}

	protected override void OnUpdate()
	{
		if (m_TalkSate == InGameTalk.STAGE_BOSS_CHAP_BEGIN)
		{
			// Clicks count only once a line has finished fading in.
			if (m_bTalkFinish && Input.GetMouseButtonUp(0))
			{
				m_bTalkFinish = false;
				nIndexNext++;
				if (nIndexNext >= m_End_Page)
				{
					// The background is left active here, unlike in the closing branch. The talk
					// label is not disabled, and the coroutine's last fade-out brings its alpha to
					// 0 before the loop exits.
					m_bChapter_Begin = false;
					nIndexNext = m_End_Page;
					MonsterCamera.SetActive(false);
					m_sprWarrior.enabled = false;
					m_sprSara.enabled = false;
					m_objBG.SetActive(true);
					m_uiPressAniKey.enabled = false;
					// Tells the UI manager that the opening talk is over.
					DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BOSS_STAGE_TALK_BEGIN_END);
				}
			}
		}
		else if (m_bTalkFinish && Input.GetMouseButtonUp(0))
		{
			m_bTalkFinish = false;
			nIndexNext++;
			if (nIndexNext >= m_End_Page)
			{
				m_bChapter_Begin = false;
				nIndexNext = m_End_Page;
				MonsterCamera.SetActive(false);
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = false;
				// After the closing talk the background is switched off as well.
				m_objBG.SetActive(false);
				m_uiPressAniKey.enabled = false;
				// Tells the player that the closing talk is over.
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSS_STAGE_TALK_LAST_END);
			}
		}
	}

	protected override IEnumerator OnStartStageBoss_CH_GameEnd()
	{
		yield return new WaitForEndOfFrame();
		m_bTalkFinish = false;
		m_uiPressAniKey.enabled = false;
		int nCountLg = m_BossStageLoadText.GetLength();
		string[] strTalk = new string[nCountLg + 1];
		m_StartPage = 0;
		for (int i = 0; i < nCountLg; i++)
		{
			// Literal "\n" sequences become line breaks. If a marker appears more than once, the
			// last occurrence wins.
			strTalk[i] = m_BossStageLoadText.GetList(i).Replace("\\n", "\n");
			if (strTalk[i].Contains("GAME_BEGIN"))
			{
				m_StartPage = i + 1;
			}
			if (strTalk[i].Contains("GAME_END"))
			{
				m_End_Page = i;
			}
		}
		Debug.Log("m_StartPage:" + m_StartPage);
		Debug.Log("m_End_Page:" + m_End_Page);
		nIndexNext = m_StartPage;
		m_objBG.SetActive(true);
		m_PubTalk.enabled = true;
		m_bChapter_Begin = true;
		while (m_bChapter_Begin)
		{
			// Only the first 15 characters are searched for a speaker name, so each shown line
			// needs at least 15 characters.
			string strpPerson = strTalk[nIndexNext].Substring(0, 15);
			if (strpPerson.Contains("사라") || strpPerson.Contains("Sara") || strpPerson.Contains("Сара") || strpPerson.Contains("萨拉") || strpPerson.Contains("サラ"))
			{
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = true;
			}
			else if (strpPerson.Contains("보스") || strpPerson.Contains("Boss") || strpPerson.Contains("BOSS") || strpPerson.Contains("Босс") || strpPerson.Contains("ボス") || strpPerson.Contains("Chefe"))
			{
				// A boss line activates the monster camera and hides both portraits. Lines that
				// match no name keep the previous portrait state.
				MonsterCamera.SetActive(true);
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = false;
			}
			else if (strpPerson.Contains("전사") || strpPerson.Contains("Warr") || strpPerson.Contains("Воин") || strpPerson.Contains("战士") || strpPerson.Contains("ウォーリア") || strpPerson.Contains("Guerre"))
			{
				m_sprWarrior.enabled = true;
				m_sprSara.enabled = false;
			}
			m_sprWarrior.color = new Color(1f, 1f, 1f, 0f);
			m_sprSara.color = new Color(1f, 1f, 1f, 0f);
			m_PubTalk.text = strTalk[nIndexNext];
			float fLeftAlpha = 0f;
			float fLeftTime = 0f;
			float fTime_Right = Time.time + 1f;
			m_PubTalk.text = strTalk[nIndexNext];
			// Fades in over 1 s, with alpha equal to the elapsed time (0.5 after half a second).
			// Portraits follow one frame behind the text.
			while (fTime_Right - Time.time > 0f)
			{
				fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime);
				m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha);
				yield return new WaitForEndOfFrame();
				if (m_sprWarrior.enabled)
				{
					m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
				else if (m_sprSara.enabled)
				{
					m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
			}
			m_bTalkFinish = true;
			m_uiPressAniKey.enabled = true;
			// Waits until OnUpdate clears the flag on a click.
			while (m_bTalkFinish)
			{
				Fade(m_uiPressAniKey);
				yield return new WaitForEndOfFrame();
			}
			fTime_Right = Time.time + 0.5f;
			fLeftTime = 0f;
			while (fTime_Right - Time.time > 0f)
			{
				// Fades out about 2.2 times faster, reaching 0 after roughly 0.45 s of the 0.5 s
				// window.
				fLeftAlpha = Mathf.Lerp(1f, 0f, fLeftTime += Time.deltaTime * 2.2f);
				m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha);
				m_uiPressAniKey.color = new Color(1f, 1f, 1f, fLeftAlpha);
				yield return new WaitForEndOfFrame();
				if (m_sprWarrior.enabled)
				{
					m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
				else if (m_sprSara.enabled)
				{
					m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
			}
			m_uiPressAniKey.enabled = false;
		}
	}

	protected override IEnumerator OnStartStageBoss_CH_Begin()
	{
		yield return new WaitForEndOfFrame();
		m_bTalkFinish = false;
		m_uiPressAniKey.enabled = false;
		// Only the first ten lines are loaded, so GAME_BEGIN is found only at indices 0 to 9, and
		// nIndexNext must stay below 10.
		string[] strTalk = new string[10];
		m_StartPage = 0;
		for (int i = 0; i < 10; i++)
		{
			strTalk[i] = m_BossStageLoadText.GetList(i).Replace("\\n", "\n");
			if (strTalk[i].Contains("GAME_BEGIN"))
			{
				m_End_Page = i;
			}
		}
		Debug.Log("m_StartPage:" + m_StartPage);
		Debug.Log("m_End_Page:" + m_End_Page);
		// The opening talk starts at the first line and stops before the GAME_BEGIN marker line.
		nIndexNext = 0;
		m_objBG.SetActive(true);
		m_PubTalk.enabled = true;
		m_bChapter_Begin = true;
		while (m_bChapter_Begin)
		{
			string strpPerson = strTalk[nIndexNext].Substring(0, 15);
			if (strpPerson.Contains("사라") || strpPerson.Contains("Sara") || strpPerson.Contains("Сара") || strpPerson.Contains("萨拉") || strpPerson.Contains("サラ"))
			{
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = true;
			}
			else if (strpPerson.Contains("보스") || strpPerson.Contains("Boss") || strpPerson.Contains("BOSS") || strpPerson.Contains("Босс") || strpPerson.Contains("ボス") || strpPerson.Contains("Chefe"))
			{
				MonsterCamera.SetActive(true);
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = false;
			}
			else if (strpPerson.Contains("전사") || strpPerson.Contains("Warr") || strpPerson.Contains("Воин") || strpPerson.Contains("战士") || strpPerson.Contains("ウォーリア") || strpPerson.Contains("Guerre"))
			{
				m_sprWarrior.enabled = true;
				m_sprSara.enabled = false;
			}
			m_sprWarrior.color = new Color(1f, 1f, 1f, 0f);
			m_sprSara.color = new Color(1f, 1f, 1f, 0f);
			m_PubTalk.text = strTalk[nIndexNext];
			float fLeftAlpha = 0f;
			float fLeftTime = 0f;
			float fTime_Right = Time.time + 1f;
			m_PubTalk.text = strTalk[nIndexNext];
			while (fTime_Right - Time.time > 0f)
			{
				fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime);
				m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha);
				yield return new WaitForEndOfFrame();
				if (m_sprWarrior.enabled)
				{
					m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
				else if (m_sprSara.enabled)
				{
					m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
			}
			m_bTalkFinish = true;
			m_uiPressAniKey.enabled = true;
			while (m_bTalkFinish)
			{
				Fade(m_uiPressAniKey);
				yield return new WaitForEndOfFrame();
			}
			fTime_Right = Time.time + 0.5f;
			fLeftTime = 0f;
			while (fTime_Right - Time.time > 0f)
			{
				fLeftAlpha = Mathf.Lerp(1f, 0f, fLeftTime += Time.deltaTime * 2.2f);
				m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha);
				m_uiPressAniKey.color = new Color(1f, 1f, 1f, fLeftAlpha);
				yield return new WaitForEndOfFrame();
				if (m_sprWarrior.enabled)
				{
					m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
				else if (m_sprSara.enabled)
				{
					m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
			}
			m_uiPressAniKey.enabled = false;
		}
	}
}
