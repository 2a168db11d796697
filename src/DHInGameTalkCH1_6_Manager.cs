/*
 * Plays one chapter's boss-stage dialogue in two parts, the opening talk before the fight and the
 * closing talk after it, chosen by the state passed to OnInGameTalk. Each part runs as a coroutine
 * that loads lines from m_BossStageLoadText, then fades each line in, waits and fades it out.
 * Meanwhile OnUpdate advances nIndexNext on a mouse-button release. The two sides use
 * m_bTalkFinish as a handshake: the coroutine sets it once a line is fully shown, and OnUpdate
 * clears it. When the index reaches m_End_Page, OnBossTalkEnd hides the dialogue and a
 * notification tells the UI manager or the player that the talk is over.
 */
using System.Collections;
using DungeonDLL;
using UnityEngine;

public class DHInGameTalkCH1_6_Manager : DHBossStageTalkBase
{
	/// <summary>
	/// The payload must be a boxed int, which is cast to the enum. Only two states start a
	/// coroutine, but any value is stored and decides which branch OnUpdate takes.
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
		// The opening talk reports its end to the UI manager. Every other state is handled as the
		// closing talk and reports to the player.
		if (m_TalkSate == InGameTalk.STAGE_BOSS_CHAP_BEGIN)
		{
			// m_bTalkFinish is true only after a line has fully faded in, so clicks during a fade
			// are ignored. Clearing the flag releases the coroutine's wait loop.
			if (m_bTalkFinish && Input.GetMouseButtonUp(0))
			{
				m_bTalkFinish = false;
				nIndexNext++;
				if (nIndexNext >= m_End_Page)
				{
					OnBossTalkEnd();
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
				OnBossTalkEnd();
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSS_STAGE_TALK_LAST_END);
			}
		}
	}

	/// <summary>
	/// Clearing m_bChapter_Begin lets the talk coroutine leave its loop after its current fade-out.
	/// nIndexNext is then pinned at m_End_Page, and the camera, portraits, text, background and
	/// prompt are turned off.
	/// </summary>
	public override void OnBossTalkEnd()
	{
		m_bChapter_Begin = false;
		nIndexNext = m_End_Page;
		MonsterCamera.GetComponent<DHBossCameraSetup>().SetOnOff(false);
		m_PubTalk.enabled = false;
		m_sprWarrior.enabled = false;
		m_sprSara.enabled = false;
		m_objBG.SetActive(false);
		m_bChapter_Begin = false;
		m_bTalkFinish = false;
		m_uiPressAniKey.enabled = false;
		StartCoroutine("OnEndOnfPressContinu");
	}

	private IEnumerator OnEndOnfPressContinu()
	{
		// Reapplies the hiding roughly every 0.25 s for about 1.2 s, which is about five passes.
		// This covers the 0.5 s fade-out that the talk coroutine still runs after its wait ends.
		float ftime = Time.time + 1.2f;
		while (ftime - Time.time > 0f)
		{
			m_PubTalk.enabled = false;
			m_sprWarrior.enabled = false;
			m_sprSara.enabled = false;
			m_objBG.SetActive(false);
			m_bChapter_Begin = false;
			m_bTalkFinish = false;
			m_uiPressAniKey.enabled = false;
			yield return new WaitForSeconds(0.25f);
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
		// Literal "\n" sequences become real line breaks. If a marker appears more than once, its
		// last occurrence wins.
		for (int i = 0; i < nCountLg; i++)
		{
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
		nIndexNext = m_StartPage;
		m_objBG.SetActive(true);
		m_PubTalk.enabled = true;
		m_bChapter_Begin = true;
		while (m_bChapter_Begin)
		{
			// The speaker is found from the first 15 characters only, so every shown line must be
			// at least 15 characters long or Substring throws.
			string strpPerson = strTalk[nIndexNext].Substring(0, 15);
			// Sara is checked first, then the boss, then the warrior, each in several languages. A
			// line that matches none keeps the portraits from the previous line.
			if (strpPerson.Contains("사라") || strpPerson.Contains("Sara") || strpPerson.Contains("Сара") || strpPerson.Contains("萨拉") || strpPerson.Contains("サラ"))
			{
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = true;
			}
			else if (strpPerson.Contains("보스") || strpPerson.Contains("Boss") || strpPerson.Contains("BOSS") || strpPerson.Contains("Босс") || strpPerson.Contains("ボス") || strpPerson.Contains("Chefe"))
			{
				// Boss lines switch on the boss camera and hide both portraits.
				MonsterCamera.GetComponent<DHBossCameraSetup>().SetOnOff(true);
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = false;
			}
			else if (strpPerson.Contains("전사") || strpPerson.Contains("Warr") || strpPerson.Contains("Воин") || strpPerson.Contains("战士") || strpPerson.Contains("ウォーリア") || strpPerson.Contains("Guerre"))
			{
				m_sprWarrior.enabled = true;
				m_sprSara.enabled = false;
			}
			// Both portraits start transparent so that the enabled one fades in with the text.
			m_sprWarrior.color = new Color(1f, 1f, 1f, 0f);
			m_sprSara.color = new Color(1f, 1f, 1f, 0f);
			m_PubTalk.text = strTalk[nIndexNext];
			float fLeftAlpha = 0f;
			float fLeftTime = 0f;
			float fTime_Right = Time.time + 1f;
			m_PubTalk.text = strTalk[nIndexNext];
			// Alpha follows accumulated time, clamped by Lerp. For example, after 0.25 s the alpha
			// is 0.25, and it reaches about 1 by the end of the 1 s window. Portraits are updated
			// after the yield, so they trail the text by one frame.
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
			// The coroutine waits here until OnUpdate clears the flag on a click.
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
				// Time is scaled by 2.2, so after 0.25 s the alpha is 1 − 0.55 = 0.45. It reaches
				// 0 at about 0.45 s and holds there for the rest of the 0.5 s window.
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
			// The next pass reads strTalk[nIndexNext], which OnUpdate has already advanced.
			m_uiPressAniKey.enabled = false;
		}
	}

	protected override IEnumerator OnStartStageBoss_CH_Begin()
	{
		yield return new WaitForEndOfFrame();
		int nCountLg = m_BossStageLoadText.GetLength();
		m_bTalkFinish = false;
		m_uiPressAniKey.enabled = false;
		string[] strTalk = new string[nCountLg + 1];
		m_StartPage = 0;
		for (int i = 0; i < nCountLg; i++)
		{
			strTalk[i] = m_BossStageLoadText.GetList(i).Replace("\\n", "\n");
			if (strTalk[i].Contains("GAME_BEGIN"))
			{
				// The opening talk ends at the GAME_BEGIN marker, so the marker line itself is
				// never shown. m_StartPage is reset here but is not used by this talk.
				m_End_Page = i;
			}
		}
		// The opening talk always starts from the first loaded line.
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
				MonsterCamera.GetComponent<DHBossCameraSetup>().SetOnOff(true);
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
