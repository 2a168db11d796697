/*
 * Base behaviour for boss-stage talk screens that subclasses extend through the virtual hooks. In
 * STAGE_BOSS mode, Initialize caches the DHBossStageLoadText component, registers OnInGameTalk
 * with the notification center under "OnInGameTalk", and finds the camera tagged "Boss_TalkCam".
 * ExitGame, run from OnDestroy, removes that observer under the same mode check, so registration
 * and removal stay paired. Update forwards to OnUpdate, and Fade gives subclasses a per-frame
 * alpha pulse driven by the shared fAlpha, ft and bOrder fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHBossStageTalkBase : MonoBehaviour
{
	protected DHBossStageLoadText m_BossStageLoadText;

	public UISprite m_sprWarrior;

	public UISprite m_sprSara;

	public GameObject m_objBG;

	public GameObject MonsterCamera;

	public UILabel m_uiPressAniKey;

	protected InGameTalk m_TalkSate;

	public UILabel m_PubTalk;

	protected bool m_bTalkFinish;

	protected int nIndexNext;

	protected bool m_bChapter_Begin;

	protected bool m_bChapter_End;

	protected int m_StartPage;

	protected int m_End_Page;

	private float fAlpha;

	private bool bOrder;

	private float ft;

	// Start is called before the first frame update
	private void Start()
	{
		this.Initialize();
	}

	protected virtual void Initialize()
	{
		// The observer and camera lookup only happen in STAGE_BOSS mode; in any other mode
		// m_BossStageLoadText stays unset and MonsterCamera keeps its inspector value.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
		{
			this.m_BossStageLoadText = base.GetComponent<DHBossStageLoadText>();
			DungeonDLL.DHNotificationCenter.instance.AddObserver(this, new DungeonDLL.DHNotificationCenter.NTCFunction(this.OnInGameTalk), "OnInGameTalk");
			this.MonsterCamera = GameObject.FindGameObjectWithTag("Boss_TalkCam");
		}
		// Hiding runs in every mode, so all of these inspector references must be assigned or
		// Initialize throws.
		this.m_sprWarrior.enabled = false;
		this.m_sprSara.enabled = false;
		this.m_objBG.SetActive(false);
		this.m_PubTalk.enabled = false;
		this.m_bTalkFinish = false;
		this.m_uiPressAniKey.enabled = false;
	}

	protected virtual void ExitGame()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
		{
			DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnInGameTalk");
		}
	}

	public virtual void OnBossTalkEnd()
	{
	}

	private void OnDestroy()
	{
		this.ExitGame();
	}

	public void SetPressAnyTxt(string strPresskey)
	{
		this.m_uiPressAniKey.text = strPresskey;
	}

	protected virtual IEnumerator OnStartStageBoss_CH_Begin()
	{
		yield return new WaitForEndOfFrame();
		yield break;
	}

	protected virtual IEnumerator OnStartStageBoss_CH_GameEnd()
	{
		yield return new WaitForEndOfFrame();
		yield break;
	}

	protected virtual void OnInGameTalk(object Inobjec)
	{
	}

	/// <summary>
	/// Call once per frame. ft grows by twice deltaTime, so each half-cycle lasts about 0.5 s:
	/// alpha rises 0→1, bOrder flips, then it falls 1→0. The label gets the alpha computed on the
	/// previous call. The state is per instance, so fading two labels each frame advances the cycle
	/// twice as fast.
	/// </summary>
	protected void Fade(UILabel m_InSprite)
	{
		m_InSprite.alpha = this.fAlpha;
		if (this.bOrder)
		{
			this.fAlpha = Mathf.Lerp(1f, 0f, this.ft += Time.deltaTime * 2f);
			if (this.ft >= 1f)
			{
				// ft resets to 0 rather than keeping the overshoot, so a long frame shortens that
				// half-cycle slightly.
				this.ft = 0f;
				this.bOrder = false;
			}
		}
		else
		{
			this.fAlpha = Mathf.Lerp(0f, 1f, this.ft += Time.deltaTime * 2f);
			if (this.ft >= 1f)
			{
				this.ft = 0f;
				this.bOrder = true;
			}
		}
	}

	// Update is called once per frame
	private void Update()
	{
		this.OnUpdate();
	}

	protected virtual void OnUpdate()
	{
	}
}
