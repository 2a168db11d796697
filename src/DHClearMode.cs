/*
 * Shows the clear screen for the current player slot. Start fills the member ID and hero name from
 * TPlayerPrefs and reads the saved chapter and stage. When the stage is 9 of chapter 5, 10, 15 or
 * 20, it picks title sprites and prompt text by language and writes the matching unlock flags. Any
 * other pair leaves the sprites and prompt text as set in the scene. Every case then starts
 * OnPressKeyStart, which pulses the prompt until the screen is pressed and then loads the world
 * map through the loader scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DHClearMode : MonoBehaviour
{
	public UISprite m_uiTitle;

	public UISprite m_UIBottomTitle;

	public UILabel m_uiTouchScreen;

	public UILabel m_uiName;

	public UILabel m_uiMember_id;

	// Start is called before the first frame update
	private void Start()
	{
		this.m_uiMember_id.text = "[444444]Member ID:[ffffff]" + TPlayerPrefs.GetInt("mem_id", 0);
		// WARRIOR reads and writes unsuffixed keys; any other player slot appends its enum
		// number, e.g. slot 2 reads "cur_chap_normal_2".
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			this.m_uiName.text = "[444444]Hero Name is [ffffff]" + TPlayerPrefs.GetString("PlayerName", string.Empty);
		}
		else
		{
			this.m_uiName.text = "[444444]Hero Name is [ffffff]" + TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
		}
		// Both branches below overwrite these defaults. A missing key reads as 0, which matches no
		// clear branch.
		int iChapter = 1;
		int iStage = 1;
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			iChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
			iStage = TPlayerPrefs.GetInt("cur_stag_normal", 0);
		}
		else
		{
			iChapter = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			iStage = TPlayerPrefs.GetInt("cur_stag_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
		}
		Debug.Log("CurrentChapter:" + iChapter);
		Debug.Log("CurrentStage:" + iStage);
		// Finishing chapter 5 stage 9 sets only the open_hmode flag for this slot.
		if (iChapter == 5 && iStage == 9)
		{
			if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
			{
				this.m_uiTitle.spriteName = "normal_clear_text_kr1";
				this.m_UIBottomTitle.spriteName = "normal_clear_text_kr2";
				this.m_uiTouchScreen.text = "화면을 터치 하세요";
			}
			else
			{
				this.m_uiTitle.spriteName = "normal_clear_text1";
				this.m_UIBottomTitle.spriteName = "normal_clear_text2";
				this.m_uiTouchScreen.text = "TouchScreen";
			}
			// MakePixelPerfect resizes each sprite to the native size of the newly assigned
			// sprite, so titles of different sizes are not stretched to the old dimensions.
			this.m_uiTitle.MakePixelPerfect();
			this.m_UIBottomTitle.MakePixelPerfect();
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				TPlayerPrefs.SetBool("open_hmode", true);
			}
			else
			{
				TPlayerPrefs.SetBool("open_hmode_" + (int)DHGlobal.g_CurrentPlayerIndex, true);
			}
		}
		else if (iChapter == 10 && iStage == 9)
		{
			if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
			{
				this.m_uiTitle.spriteName = "hard_clear_text_kr1";
				this.m_UIBottomTitle.spriteName = "hard_clear_text_kr2";
				this.m_uiTouchScreen.text = "화면을 터치 하세요";
			}
			else
			{
				this.m_uiTitle.spriteName = "hard_clear_text1";
				this.m_UIBottomTitle.spriteName = "hard_clear_text2";
				this.m_uiTouchScreen.text = "TouchScreen";
			}
			this.m_uiTitle.MakePixelPerfect();
			this.m_UIBottomTitle.MakePixelPerfect();
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				// Chapter 10 stage 9 sets three flags at once for this slot.
				TPlayerPrefs.SetBool("chap_hero_1_1", true);
				TPlayerPrefs.SetBool("heromode_open", true);
				TPlayerPrefs.SetBool("open_hrmode", true);
			}
			else
			{
				TPlayerPrefs.SetBool("chap_hero_1_1_" + (int)DHGlobal.g_CurrentPlayerIndex, true);
				TPlayerPrefs.SetBool("heromode_open_" + (int)DHGlobal.g_CurrentPlayerIndex, true);
				TPlayerPrefs.SetBool("open_hrmode_" + (int)DHGlobal.g_CurrentPlayerIndex, true);
			}
		}
		else if (iChapter == 15 && iStage == 9)
		{
			// For chapter 15, the sprite names are the same in both languages; only the prompt
			// text follows the language. The bottom sprite reuses the chapter-10 image.
			this.m_uiTitle.spriteName = "hero_clear_text1";
			this.m_UIBottomTitle.spriteName = "hard_clear_text2";
			if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
			{
				this.m_uiTouchScreen.text = "화면을 터치 하세요";
			}
			else
			{
				this.m_uiTouchScreen.text = "TouchScreen";
			}
			this.m_uiTitle.MakePixelPerfect();
			this.m_UIBottomTitle.MakePixelPerfect();
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				TPlayerPrefs.SetBool("chap_hell_1_1", true);
				TPlayerPrefs.SetBool("hellmode_open", true);
			}
			else
			{
				TPlayerPrefs.SetBool("chap_hell_1_1_" + (int)DHGlobal.g_CurrentPlayerIndex, true);
				TPlayerPrefs.SetBool("hellmode_open_" + (int)DHGlobal.g_CurrentPlayerIndex, true);
			}
			// This key always gets a suffix, so WARRIOR writes its enum number here rather than
			// using the unsuffixed form used elsewhere.
			TPlayerPrefs.SetBool("open_heromode_" + (int)DHGlobal.g_CurrentPlayerIndex, true);
		}
		else if (iChapter == 20 && iStage == 9)
		{
			// Chapter 20 writes the same two hell flags as chapter 15, but not the open_heromode_
			// key.
			this.m_uiTitle.spriteName = "hell_clear_text1";
			this.m_UIBottomTitle.spriteName = "hard_clear_text2";
			if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
			{
				this.m_uiTouchScreen.text = "화면을 터치 하세요";
			}
			else
			{
				this.m_uiTouchScreen.text = "TouchScreen";
			}
			this.m_uiTitle.MakePixelPerfect();
			this.m_UIBottomTitle.MakePixelPerfect();
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				TPlayerPrefs.SetBool("chap_hell_1_1", true);
				TPlayerPrefs.SetBool("hellmode_open", true);
			}
			else
			{
				TPlayerPrefs.SetBool("chap_hell_1_1_" + (int)DHGlobal.g_CurrentPlayerIndex, true);
				TPlayerPrefs.SetBool("hellmode_open_" + (int)DHGlobal.g_CurrentPlayerIndex, true);
			}
		}
		// Started by name, so StopCoroutine("OnPressKeyStart") can end it.
		base.StartCoroutine("OnPressKeyStart");
	}

	/// <summary>
	/// Runs for the life of the screen. It waits 1 s, hides both banners, then loops once per frame
	/// until mouse button 0 is down, and finally changes scene.
	/// </summary>
	public IEnumerator OnPressKeyStart()
	{
		this.m_uiTouchScreen.enabled = false;
		yield return new WaitForSeconds(1f);
		bool bSwitch = false;
		bool bTouchScreen = false;
		float fColor = 0f;
		float ft = 0f;
		// Starts fully transparent, so the label does not flash at full alpha when it is enabled
		// on the next line.
		this.m_uiTouchScreen.color = new Color(1f, 1f, 1f, 0f);
		this.m_uiTouchScreen.enabled = true;
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
		while (!bTouchScreen)
		{
			this.m_uiTouchScreen.color = new Color(1f, 1f, 1f, fColor);
			if (!bSwitch)
			{
				// ft grows by deltaTime, so each fade lasts about 1 s and a full pulse about 2 s.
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
			// GetMouseButton is true while the button is held, so a press still held when the loop
			// begins ends it on its first pass.
			if (Input.GetMouseButton(0))
			{
				bTouchScreen = true;
			}
			yield return new WaitForEndOfFrame();
		}
		// The previous target is kept in m_PrevLoadingSceneName before the next target is stored;
		// the target is then handed over through DHGlobal.m_LoadingSceneName while DHLoaderScene
		// loads.
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = "DHWorldMap";
		SceneManager.LoadScene("DHLoaderScene");
		yield break;
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
