/*
 * Runs the skill room screen, where the current hero's six active skills (five slots each) and
 * seven passive stats are shown and bought with gold or gems. Button events registered in OnStart
 * reach the OnSkill* and OnPsv* handlers. Each handler sets m_eCurrentSkill and m_iCurrentLV,
 * fills the title, description, level-limit and price labels, and decides which purchase buttons
 * to show. The two learn handlers read those same two fields to price and buy the selected entry.
 * They write the new level through OnSkillLevelUp, then redraw the grid with UpdateUI and the
 * detail panel with UpdateCurrentInfo. Levels and currencies live in ObscuredPrefs and
 * TPlayerPrefs under keys built from the hero index, and leaving the screen goes through
 * MoveScene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;


/// <summary>
/// Lifecycle work happens in the DHUIManagerBase overrides OnAwake, OnStart and OnExitGameObject.
/// LateUpdate is the only Unity message method this class defines.
/// </summary>
public class DHSkillManager : DHUIManagerBase, ISoundMessage
{
	public GameObject m_objActiveSkill;
	public GameObject m_objPassiveSkill;
	/// <summary>
	/// The gold and gem purchase buttons. Every OnSkill* and OnPsv* handler sets their visibility
	/// again. The gold button is shown only when the player's level meets the entry's limit. Both
	/// buttons are hidden when the entry can't be bought next.
	/// </summary>
	public GameObject m_GoldButton;
	public GameObject m_GemButton;
	/// <summary>
	/// Source of all localized strings. OnStart replaces this reference with the DHSkillLoadText
	/// component on the same GameObject, and every handler that builds labels depends on it.
	/// </summary>
	public DHSkillLoadText m_skilltext;
	/// <summary>
	/// Notice popup for too little gold or gems. OnStart and OnExitPopup hide it, and the Escape
	/// key closes it while it is open.
	/// </summary>
	public GameObject m_PopUp;
	/// <summary>
	/// One sprite per slot of an active skill, indexed 0 to 4. UpdateUI writes indices 0 through 4
	/// of each of the six arrays, so each needs at least five entries.
	/// </summary>
	public UISprite[] m_Activr_SkillOne;
	public UISprite[] m_Activr_SkillTwo;
	public UISprite[] m_Active_SkillThree;
	public UISprite[] m_Active_SkillFour;
	public UISprite[] m_Active_SkillFive;
	public UISprite[] m_Active_SkillSix;
	
	/// <summary>
	/// Passive icons. UpdateUI picks their sprite names by hero: warrior names, or the "_aw" names
	/// for any other hero.
	/// </summary>
	public UISprite m_sprPsv_AtkUp;
	public UISprite m_sprPsv_Criti_Ratio_Up;
	public UISprite m_sprPsv_Criti_Dmg_Up;
	public UISprite m_sprPsv_Move_SpeedUp;
	public UISprite m_sprPsv_HP_Up;
	public UISprite m_sprPsv_Armor_Up;
	public UISprite m_sprPsv_Mp_Up;
	
	/// <summary>
	/// Per-passive level readouts in "level/max" form, for example "4/15". Each one is written by
	/// its OnPsv* handler.
	/// </summary>
	public UILabel m_Psv_AtkUp;
	public UILabel m_Psv_Criti_Ratio_Up;
	public UILabel m_Psv_Criti_Dmg_Up;
	public UILabel m_Psv_Move_SpeedUp;
	public UILabel m_Psv_HP_Up;
	public UILabel m_Psv_Armor_Up;
	public UILabel m_Psv_Mp_Up;
	
	public UILabel m_Level_limit;
	public UILabel m_Explain;
	public UILabel m_TitleName;
	
	public UILabel m_uiPsvAtk;
	public UILabel m_uiPsvDef;
	public UILabel m_uiTitleAcitve;
	public UILabel m_uiTitlePassive;
	/// <summary>
	/// The shared "learn" caption. UpdateUI writes indices 0 and 1.
	/// </summary>
	public UILabel[] m_uiLearnBtn;
	public UILabel m_Psv_BottomTitleAtkUp;
	public UILabel m_Psv_BottomTitleCriti_Ratio_Up;
	public UILabel m_Psv_BottomTitleriti_Dmg_Up;
	public UILabel m_Psv_BottomTitleMove_SpeedUp;
	public UILabel m_Psv_BottomTitleHP_Up;
	public UILabel m_Psv_BottomTitleArmor_Up;
	public UILabel m_Psv_BottomTitleMp_Up;
	/// <summary>
	/// Label that shows the level limit for the selected entry. UpdateUI sets only the caption, and
	/// each handler then appends the number.
	/// </summary>
	public UILabel m_uiLimitLv;
	/// <summary>
	/// Price labels filled by OnShowNeedPriceActive and OnShowNeedPricePassive for the selected
	/// entry.
	/// </summary>
	public UILabel m_uiLearnGold;
	public UILabel m_uiLearnGem;
	/// <summary>
	/// Currency and potion counts. UpdateUI reloads them after each purchase, so the displayed
	/// balances follow the spend.
	/// </summary>
	public UILabel m_uiPublicGold;
	public UILabel m_uiPublicGem;
	public UILabel m_uiPublicStone;
	public UILabel m_uiMana;
	public UILabel m_uiHeath;
	
	private eSkillTxt m_eSkillTxt;
	
	/// <summary>
	/// The entry the purchase buttons act on. Only the OnSkill* and OnPsv* handlers set it, so a
	/// learn handler buys whatever was selected last.
	/// </summary>
	public eSKILL m_eCurrentSkill;
	/// <summary>
	/// Means different things by context. After an OnSkill* handler it is the 0-based slot index.
	/// After an OnPsv* handler it is the stored passive level. OnSkillLevelUp overwrites it before
	/// UpdateCurrentInfo reads it.
	/// </summary>
	protected int m_iCurrentLV;
	
	/// <summary>
	/// Last computed prices. The price display methods fill both, and each learn handler recomputes
	/// its own before spending.
	/// </summary>
	public int m_iNeedGold;
	public int m_iNeedGem;
	
	
	/// <summary>
	/// Cap for passive levels. It is used both to clamp stored levels and to hide the purchase
	/// buttons once an entry reaches it.
	/// </summary>
	private int MAX_LV_15 = 15;
	/// <summary>
	/// The hero's character level, compared against each entry's limit. It keeps its initial 1
	/// until OnStart loads the saved value.
	/// </summary>
	private int iCurrentPlayerLv = 1;
	
	/// <summary>
	/// Sound setup is skipped when DHGlobal reports the menu scene. The game mode is switched to
	/// SKILL_ROOM on every awake.
	/// </summary>
	protected override void OnAwake()
	{
		if(!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
			OnCreateSound();
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SKILL_ROOM;

	}
	/// <summary>
	/// The 18 event names registered here match handler methods of this class. OnExitGameObject
	/// removes the same 18, so a name added here also needs removing there.
	/// </summary>
	protected override void OnStart()
	{
		LVEventListener.AddListener("OnGotoItemShop", this);
		LVEventListener.AddListener("OnExitPopup", this);
		LVEventListener.AddListener("OnSkillOne", this);
		LVEventListener.AddListener("OnSkillTwo", this);
		LVEventListener.AddListener("OnSkillThree", this);
		LVEventListener.AddListener("OnSkillFour", this);
		LVEventListener.AddListener("OnSkillFive", this);
        LVEventListener.AddListener("OnSkillSix", this);
        LVEventListener.AddListener("OnPsvAtkUp", this);
		LVEventListener.AddListener("OnPsvCriti_Ratio", this);
		LVEventListener.AddListener("OnPsv_CritiDmg", this);
		LVEventListener.AddListener("OnPsvSpeedUp", this);
		LVEventListener.AddListener("OnPsvHpUp", this);
		LVEventListener.AddListener("OnPsvArmorUp", this);
		LVEventListener.AddListener("OnPsvMpUp", this);
		
		LVEventListener.AddListener("OnBothSkillLearnByGold", this);
		LVEventListener.AddListener("OnBothSkillLearnByGem", this);

        LVEventListener.AddListener("OnExitPetStore", this);
		
		// Starts with the notice popup closed, so the Escape handling in LateUpdate leaves the
		// scene instead of closing it.
		m_PopUp.SetActive (false); 
		
		// Must come before the OnPsv* calls below, because every handler builds its text through
		// m_skilltext.
		m_skilltext = gameObject.GetComponent<DHSkillLoadText>();
		// Calling each passive handler fills all seven "level/15" labels, which no other startup
		// step writes. Each call also posts a BUTTON_PRESS notification and overwrites the
		// selection, and only the last call's selection survives until PushActiveButtuon.
		OnPsvAtkUp();
		OnPsvCriti_Ratio();
		OnPsv_CritiDmg();
		OnPsvSpeedUp();
		OnPsvHpUp();
		OnPsvArmorUp();
		OnPsvMpUp();
		
		// UpdateUI runs after the passive calls and only overwrites the currency, icon, grid and
		// caption labels. The detail panel still shows the last passive until PushActiveButtuon
		// below.
		UpdateUI();
		// Loaded after the passive calls, so those calls gate the gold button against the default
		// level 1. PushActiveButtuon runs afterwards and gates its entry with the real saved
		// level.
		iCurrentPlayerLv=ObscuredPrefs.GetInt("p_lv_"+ (int)DHGlobal.g_CurrentPlayerIndex);
        // Leaves active skill one, slot 0, as the selection shown when the screen opens.
        PushActiveButtuon();
        SingltonBase<DHGlobal>.Instance.m_bGameExit = false;

        SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
        SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
    }
    /// <summary>
    /// Coroutine that destroys the banner repeatedly for about two seconds. It calls roughly every
    /// 0.25 s, so about eight calls happen inside the loop, then one more after the deadline
    /// passes.
    /// </summary>
    private IEnumerator OnHideAds()
    {
        // The deadline is fixed once, so the loop ends by the clock rather than by how many waits
        // have passed.
        float fTime = Time.time + 2f;
        while(fTime - Time.time > 0f)
        {
            SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
            yield return new WaitForSeconds(0.25f);
        }
            
        SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
    }

    
    /// <summary>
    /// Redraws the currency counts, passive icons, six active-skill grids and static captions from
    /// saved data. It changes no selection state and no purchase-button visibility.
    /// </summary>
    private void UpdateUI()
	{
		int CurrentPlayerIndex=(int)DHGlobal.g_CurrentPlayerIndex;
		
		m_uiPublicGold.text = TPlayerPrefs.GetEncryptGold().ToString();
		m_uiPublicGem.text = TPlayerPrefs.GetEncryptGem().ToString();
		m_uiPublicStone.text = TPlayerPrefs.GetInt("mystone",0).ToString();
		m_uiMana.text = TPlayerPrefs.GetInt("m_potion",0).ToString();
		
		m_uiHeath.text = TPlayerPrefs.GetInt("h_potion",0).ToString();
		
		int act_Skill1 = 1;
		int act_Skill2 = 1;
		int act_Skill3 = 1;
		int act_Skill4 = 1;
		int act_Skill5 = 1;

		int act_Skill6 = 1;


        // For a WARRIOR, skills 1 to 5 are read from the plain "act_skill_N" keys. Any other hero
        // uses "act_skillN_" plus the hero index. Here the key family is chosen by whether the
        // hero is WARRIOR. The purchase and panel methods below choose it by whether the hero is
        // FEMALE_ARCHER.
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            act_Skill1 = ObscuredPrefs.GetInt("act_skill1_" + CurrentPlayerIndex);
            act_Skill2 = ObscuredPrefs.GetInt("act_skill2_" + CurrentPlayerIndex);
            act_Skill3 = ObscuredPrefs.GetInt("act_skill3_" + CurrentPlayerIndex);
            act_Skill4 = ObscuredPrefs.GetInt("act_skill4_" + CurrentPlayerIndex);
            act_Skill5 = ObscuredPrefs.GetInt("act_skill5_" + CurrentPlayerIndex);
        }
        else
        {
            act_Skill1 = ObscuredPrefs.GetInt("act_skill_1");
            act_Skill2 = ObscuredPrefs.GetInt("act_skill_2");
            act_Skill3 = ObscuredPrefs.GetInt("act_skill_3");
            act_Skill4 = ObscuredPrefs.GetInt("act_skill_4");
            act_Skill5 = ObscuredPrefs.GetInt("act_skill_5");
        }
		// Skill six uses the indexed "act_skill6_" key for every hero, including the warrior.
		act_Skill6=ObscuredPrefs.GetInt("act_skill6_" + CurrentPlayerIndex);
		
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			m_sprPsv_AtkUp.spriteName = "skill_2";
			m_sprPsv_Criti_Ratio_Up.spriteName = "skill_2";
			m_sprPsv_Criti_Dmg_Up.spriteName = "skill_2";
			m_sprPsv_Move_SpeedUp.spriteName = "skill_2";
			m_sprPsv_HP_Up.spriteName = "skill_4";
			m_sprPsv_Armor_Up.spriteName = "skill_4";
			m_sprPsv_Mp_Up.spriteName = "skill_4";
		}
		else
		{
			m_sprPsv_AtkUp.spriteName = "skill_2_aw";
			m_sprPsv_Criti_Ratio_Up.spriteName = "skill_2_aw";
			m_sprPsv_Criti_Dmg_Up.spriteName = "skill_2_aw";
			m_sprPsv_Move_SpeedUp.spriteName = "skill_2_aw";
			m_sprPsv_HP_Up.spriteName = "skill5_aw";
			m_sprPsv_Armor_Up.spriteName = "skill5_aw";
			m_sprPsv_Mp_Up.spriteName = "skill5_aw";
		}
		
		// A slot shows the skill's sprite when the stored level is greater than its index, and the
		// lock sprite otherwise. With a stored level of 3, slots 0 to 2 are unlocked and slots 3
		// and 4 are locked. A level of 0 locks all five.
		for(int i=0; i<5; i++)
		{
			if( act_Skill1 > i )
			{
				if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					m_Activr_SkillOne[i].spriteName = "skill_2";
				}
				else
				{
					m_Activr_SkillOne[i].spriteName = "skill_2_aw";
				}
			}
			else
			{
				m_Activr_SkillOne[i].spriteName = "skill_lock";
			}
		}
		
		for(int i=0; i<5; i++)
		{
			if( act_Skill2  > i)
			{
				if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					m_Activr_SkillTwo[i].spriteName = "skill_3";
				}
				else
				{
					m_Activr_SkillTwo[i].spriteName = "skill_3_aw";
				}
			}
			else
			{
				m_Activr_SkillTwo[i].spriteName = "skill_lock";
			}
		}		
		
		for(int i=0; i<5; i++)
		{
			if( act_Skill3 > i )
			{
				if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					m_Active_SkillThree[i].spriteName = "skill_1";
				}
				else
				{
					m_Active_SkillThree[i].spriteName = "skill1aw";
				}
			}
			else
			{
				m_Active_SkillThree[i].spriteName = "skill_lock";
			}
		}	
		
		for(int i=0; i<5; i++)
		{
			if( act_Skill4 > i )
			{
				if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					m_Active_SkillFour[i].spriteName = "skill_a";
				}
				else
				{
					m_Active_SkillFour[i].spriteName = "skill_4aw";
				}
			}
			else
			{
				m_Active_SkillFour[i].spriteName = "skill_lock";
			}
		}	
		
		for(int i=0; i<5; i++)
		{
			if( act_Skill5 > i )
			{
				if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					m_Active_SkillFive[i].spriteName = "skill5";
				}
				else
				{
					m_Active_SkillFive[i].spriteName = "skill5_aw";
				}
			}
			else
			{
				m_Active_SkillFive[i].spriteName = "skill_lock";
			}
		}
		for(int i=0; i<5; i++)
		{
			if( act_Skill6 > i )
			{
				if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					m_Active_SkillSix[i].spriteName = "skill_6";
				}
				else
				{
					m_Active_SkillSix[i].spriteName = "skill_6_aw";
				}
			}
			else
			{
				m_Active_SkillSix[i].spriteName = "skill_lock";
			}
		}	
		// Static captions are written last. m_uiLimitLv gets only the caption here, and a
		// selection handler appends the level number afterwards.
		m_uiTitlePassive.text= m_skilltext.GetList(eSkillTxt.PASSIVE);
		m_uiTitleAcitve.text= m_skilltext.GetList(eSkillTxt.ACTIVE);
		m_uiLearnBtn[0].text= m_skilltext.GetList(eSkillTxt.LEARN);
		m_uiLearnBtn[1].text= m_skilltext.GetList(eSkillTxt.LEARN);
		
		m_uiPsvAtk.text= m_skilltext.GetList(eSkillTxt.ATK);
		m_uiPsvDef.text= m_skilltext.GetList(eSkillTxt.ARMOR);
		m_Psv_BottomTitleAtkUp.text=m_skilltext.GetList(eSkillTxt.ATK_UP);
		m_Psv_BottomTitleCriti_Ratio_Up.text = m_skilltext.GetList(eSkillTxt.CRITICAL_RATIO);
		m_Psv_BottomTitleriti_Dmg_Up.text = m_skilltext.GetList(eSkillTxt.CIRITICAL_DMG);
		m_Psv_BottomTitleMove_SpeedUp.text = m_skilltext.GetList(eSkillTxt.SPEED_UP);
		m_Psv_BottomTitleHP_Up.text = m_skilltext.GetList(eSkillTxt.HEALTH_UP);
		m_Psv_BottomTitleArmor_Up.text = m_skilltext.GetList(eSkillTxt.SHIELD_UP);
		m_Psv_BottomTitleMp_Up.text = m_skilltext.GetList(eSkillTxt.MANA_UP);
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV);
		
	}
	
	
	/// <summary>
	/// Removes the same event names OnStart registered, so this object stops receiving button
	/// events once it exits.
	/// </summary>
	protected override void OnExitGameObject() 
	{
		LVEventListener.RemoveListener("OnGotoItemShop", this);
		LVEventListener.RemoveListener("OnExitPopup", this);
		LVEventListener.RemoveListener("OnSkillOne", this);
		LVEventListener.RemoveListener("OnSkillTwo", this);
		LVEventListener.RemoveListener("OnSkillThree", this);
		LVEventListener.RemoveListener("OnSkillFour", this);
		LVEventListener.RemoveListener("OnSkillFive", this);
        LVEventListener.RemoveListener("OnSkillSix", this);
        LVEventListener.RemoveListener("OnPsvAtkUp", this);
		LVEventListener.RemoveListener("OnPsvCriti_Ratio", this);
		LVEventListener.RemoveListener("OnPsv_CritiDmg", this);
		LVEventListener.RemoveListener("OnPsvSpeedUp", this);
		LVEventListener.RemoveListener("OnPsvHpUp", this);
		LVEventListener.RemoveListener("OnPsvArmorUp", this);
		LVEventListener.RemoveListener("OnPsvMpUp", this);
        LVEventListener.RemoveListener("OnExitPetStore", this);
		LVEventListener.RemoveListener("OnBothSkillLearnByGold", this);
		LVEventListener.RemoveListener("OnBothSkillLearnByGem", this);
	}
	/// <summary>
	/// Only hides the popup. Nothing is bought or refreshed.
	/// </summary>
	void OnExitPopup()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp.SetActive (false); 
	}
	/// <summary>
	/// Leaves for the item shop through MoveScene. Nothing happens while another scene load is in
	/// progress.
	/// </summary>
	void OnGotoItemShop()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		MoveScene("DHItemShop");
	}
	
	/// <summary>
	/// Selects active skill one at slot "1", which is index 0.
	/// </summary>
	public override void PushActiveButtuon()
	{
		OnSkillOne("1");
	}
	
	/// <summary>
	/// Selects and redraws the attack-up passive.
	/// </summary>
	public override void PushPassiveveButtuon()
	{
		OnPsvAtkUp();
	}
	
	/// <summary>
	/// Buys the selected entry with gold. The price is computed fresh from m_eCurrentSkill and
	/// m_iCurrentLV. The purchase stops at the notice popup when gold is short. Otherwise it
	/// deducts gold, raises the level, and redraws both the grid and the detail panel.
	/// </summary>
	void OnBothSkillLearnByGold()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		// For actives, m_iCurrentLV is the slot index chosen in the grid. The gold button is
		// visible only when that index equals the stored level, so this prices the next level.
		switch( m_eCurrentSkill ) 
		{
		case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR            	:
		case eSKILL.ACTIVE_SKILL_2_WHIRLWIND         		:
		case eSKILL.ACTIVE_SKILL_3_SD_STUN         			:
		case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL				:
		case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK			:
		case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK			:		
			// The female archer has her own price table. Every other hero uses DHSkill.
			if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
			{
				m_iNeedGold = DHSkill_FemaleArcher.GetNeedGoldActive(m_eCurrentSkill, m_iCurrentLV);
				Debug.Log("m_iCurrentLV>>>"+ m_iCurrentLV);
				Debug.Log("m_iNeedGold>>>>>>>>>>>>" + m_iNeedGold);
			}
			else
			{
				m_iNeedGold = DHSkill.GetNeedGoldActive(m_eCurrentSkill, m_iCurrentLV);
			}
			break;
		// Any non-active value is priced as a passive, with m_iCurrentLV holding the stored
		// passive level.
		default									:
			if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
				m_iNeedGold = DHSkill_FemaleArcher.GetNeedGoldPassive(m_eCurrentSkill, m_iCurrentLV);
			else
				m_iNeedGold = DHSkill.GetNeedGoldPassive(m_eCurrentSkill, m_iCurrentLV);
			break;
		}
		int	iGold = TPlayerPrefs.GetEncryptGold();
		// Spending down to exactly zero is allowed. With 1200 gold and a price of 1500 the popup
		// opens and nothing changes. With 1500 and 1500 the purchase goes through and leaves 0.
		if( iGold - m_iNeedGold < 0 )
		{
			m_PopUp.SetActive (true);
			// The localized text stores line breaks as the two characters backslash and n. Replace
			// turns them into real newlines before display.
			m_PopUp.GetComponent<DHSkillNoticePopUp>().OnNoticePopUp(m_skilltext.GetList(eSkillTxt.NOTICE_TITLE),m_skilltext.GetList(eSkillTxt.LESS_GOLD).Replace("\\n","\n"),m_skilltext.GetList(eSkillTxt.OK));
			return;
		}
		// Gold is saved before the level is raised.
		iGold -= m_iNeedGold;
		
		TPlayerPrefs.SetEncryptGold(iGold);
		
		// OnSkillLevelUp sets m_iCurrentLV to the new level, which UpdateCurrentInfo uses to
		// reselect the same entry.
		OnSkillLevelUp(m_eCurrentSkill);
		
		UpdateUI();
		
		UpdateCurrentInfo();
	}
	
	
	/// <summary>
	/// Buys the selected entry with gems. For actives, the price is looked up with the stored level
	/// from prefs instead of m_iCurrentLV. The gem button is shown only when the slot index equals
	/// the stored level, so the two agree whenever the button can be pressed.
	/// </summary>
	void OnBothSkillLearnByGem()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iMySkillLv=1;
		int CurrentPlayerIndex=(int)DHGlobal.g_CurrentPlayerIndex;
		// Here the split is WARRIOR versus any other hero, with the non-warrior branch using the
		// female archer price table and indexed keys. The level-up below splits on FEMALE_ARCHER
		// instead.
		if(DHGlobal.g_CurrentPlayerIndex==PLAYER.WARRIOR)
		{
			switch( m_eCurrentSkill ) 
			{
			case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR           : 
				iMySkillLv=ObscuredPrefs.GetInt("act_skill_1");
				m_iNeedGem = DHSkill.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_2_WHIRLWIND         	: 
				iMySkillLv=ObscuredPrefs.GetInt("act_skill_2");
				m_iNeedGem = DHSkill.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_3_SD_STUN         		:
				iMySkillLv=ObscuredPrefs.GetInt("act_skill_3");
				m_iNeedGem = DHSkill.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL			:
				iMySkillLv=ObscuredPrefs.GetInt("act_skill_4");
				m_iNeedGem = DHSkill.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK		:
				iMySkillLv=ObscuredPrefs.GetInt("act_skill_5");
				m_iNeedGem = DHSkill.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK		:
				iMySkillLv=ObscuredPrefs.GetInt("act_skill6_" + CurrentPlayerIndex);
				m_iNeedGem = DHSkill.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			// Passives are priced with m_iCurrentLV, the stored level loaded by the selecting
			// OnPsv* handler.
			default	:
				m_iNeedGem = DHSkill.GetNeedGemPassive(m_eCurrentSkill,m_iCurrentLV);
				break;
			}	
		}
		else
		{
			switch (m_eCurrentSkill)
			{
			case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR           : 
				iMySkillLv=ObscuredPrefs.GetInt("act_skill1_"+CurrentPlayerIndex);
				m_iNeedGem = DHSkill_FemaleArcher.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_2_WHIRLWIND         	: 
				iMySkillLv=ObscuredPrefs.GetInt("act_skill2_" + CurrentPlayerIndex);
				m_iNeedGem = DHSkill_FemaleArcher.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_3_SD_STUN         		:
				iMySkillLv=ObscuredPrefs.GetInt("act_skill3_" + CurrentPlayerIndex);
				m_iNeedGem = DHSkill_FemaleArcher.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL			:
				iMySkillLv=ObscuredPrefs.GetInt("act_skill4_" + CurrentPlayerIndex);
				m_iNeedGem = DHSkill_FemaleArcher.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK		:
				iMySkillLv=ObscuredPrefs.GetInt("act_skill5_" + CurrentPlayerIndex);
                m_iNeedGem = DHSkill_FemaleArcher.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK		:
				iMySkillLv=ObscuredPrefs.GetInt("act_skill6_" + CurrentPlayerIndex);
				m_iNeedGem = DHSkill_FemaleArcher.GetNeedGemActive(m_eCurrentSkill, iMySkillLv);
				break;
			
			default	:
				m_iNeedGem = DHSkill_FemaleArcher.GetNeedGemPassive(m_eCurrentSkill,m_iCurrentLV);
				break;
			}	
		}
		int	iGem = TPlayerPrefs.GetEncryptGem();
		// As with gold, a balance equal to the price is enough. A shortfall opens the popup and
		// returns before any level or gem count changes.
		if( iGem - m_iNeedGem < 0 )
		{
			m_PopUp.SetActive (true);
			m_PopUp.GetComponent<DHSkillNoticePopUp>().OnNoticePopUp(m_skilltext.GetList(eSkillTxt.NOTICE_TITLE),m_skilltext.GetList(eSkillTxt.LESS_GEM).Replace("\\n","\n"),m_skilltext.GetList(eSkillTxt.OK));
			return;
		}
		
		// Unlike the gold path, the level is raised before the gems are deducted. Both steps
		// happen only after the balance check has passed.
		OnSkillLevelUp(m_eCurrentSkill);
		
		iGem -= m_iNeedGem;
		TPlayerPrefs.SetEncryptGem(iGem);
		
		// A second counter under "checkgem" is lowered by the same price. It is read with default
		// 0, so a balance of 100 becomes 70 for a price of 30, and 0 becomes -30.
		int iHaveGem = TPlayerPrefs.GetInt("checkgem",0)	;
		int iSubPrice = iHaveGem - m_iNeedGem;

		TPlayerPrefs.SetInt("checkgem",iSubPrice);
		
		UpdateUI();
		
		UpdateCurrentInfo();
	}
	
	
	/// <summary>
	/// Raises the stored level of the given entry by one and sets m_iCurrentLV for
	/// UpdateCurrentInfo. The parameter has the same name as the field, so inside this method it
	/// hides the field. Both callers pass the field anyway.
	/// </summary>
	void OnSkillLevelUp(eSKILL m_eCurrentSkill)
	{
		// Reads and writes go through ObscuredInt so the working value stays in the obscured form.
		// Implicit conversions let it mix with int.
		ObscuredInt iSkillLv = 1;
		int CurrentPlayerIndex=(int)DHGlobal.g_CurrentPlayerIndex;
		// The female archer uses per-index keys for every entry. Any other hero uses the plain
		// keys, with skill six on the indexed key.
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			switch( m_eCurrentSkill ) 
			{
			case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR :
				// For actives, m_iCurrentLV takes the level after the increment but before the
				// clamp to 5. From a stored 2 it becomes 3 and 3 is saved. From a stored 5 it
				// becomes 6 while 5 stays saved.
				iSkillLv = ObscuredPrefs.GetInt("act_skill1_"+CurrentPlayerIndex);
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill1_" + CurrentPlayerIndex,iSkillLv);
				// Re-reads the saved value only for the log line after it.
				iSkillLv = ObscuredPrefs.GetInt("act_skill1_" + CurrentPlayerIndex);
				Debug.Log("ncurrent:"+ iSkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_2_WHIRLWIND :
				iSkillLv = ObscuredPrefs.GetInt("act_skill2_" + CurrentPlayerIndex);
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill2_" + CurrentPlayerIndex,iSkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_3_SD_STUN :
				iSkillLv = ObscuredPrefs.GetInt("act_skill3_" + CurrentPlayerIndex);
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill3_" + CurrentPlayerIndex,iSkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL :
				iSkillLv = ObscuredPrefs.GetInt("act_skill4_" + CurrentPlayerIndex);
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill4_" + CurrentPlayerIndex,iSkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK :
				iSkillLv = ObscuredPrefs.GetInt("act_skill5_" + CurrentPlayerIndex);
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill5_" + CurrentPlayerIndex,iSkillLv);
				break;
			
			case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK :
				iSkillLv = ObscuredPrefs.GetInt("act_skill6_" + CurrentPlayerIndex);
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill6_" + CurrentPlayerIndex,iSkillLv);
				break;
			// For passives, m_iCurrentLV keeps the level before the increment, and the saved value
			// is clamped to MAX_LV_15. From a stored 4 it holds 4 and 5 is saved. From 15 it holds
			// 15 and 15 stays saved.
			case eSKILL.PASSIVE_ATK_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_atklv_" + CurrentPlayerIndex);
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_atklv_" + CurrentPlayerIndex, iSkillLv);
				break;
			case eSKILL.PASSIVE_ARMOR_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_armor_lv_" + CurrentPlayerIndex);
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_armor_lv_" + CurrentPlayerIndex, iSkillLv);
				break;
			case eSKILL.PASSIVE_CRITICAL_DMG_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_cri_dmg_lv_" + CurrentPlayerIndex);
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_cri_dmg_lv_" + CurrentPlayerIndex, iSkillLv);
				break;
			case eSKILL.PASSIVE_CRITICAL_RATIO_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_cri_ratio_lv_" + CurrentPlayerIndex);
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_cri_ratio_lv_" + CurrentPlayerIndex, iSkillLv);
				break;
			case eSKILL.PASSIVE_HP_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_hpup_lv_" + CurrentPlayerIndex);
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				Debug.Log("ncurrent>>>>>"+ iSkillLv);
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_hpup_lv_" + CurrentPlayerIndex, iSkillLv);
				break;
			case eSKILL.PASSIVE_MOVE_SPEED_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_spd_lv_" + CurrentPlayerIndex);
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_spd_lv_" + CurrentPlayerIndex, iSkillLv);
				break;
			case eSKILL.PASSIVE_MP_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_mp_lv_" + CurrentPlayerIndex);
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_mp_lv_" + CurrentPlayerIndex, iSkillLv);
				break;
			}
		}
		else
		{
			// The plain-key branch. The passive key names here differ from the indexed ones, for
			// example "psv_criti_ratio_lv" here against "psv_cri_ratio_lv_" plus the index above,
			// and "psv_speed_lv" against "psv_spd_lv_".
			switch( m_eCurrentSkill ) 
			{
			case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR :
				iSkillLv = ObscuredPrefs.GetInt("act_skill_1");
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill_1",iSkillLv);
				iSkillLv = ObscuredPrefs.GetInt("act_skill_1");
				Debug.Log("ncurrent:"+ iSkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_2_WHIRLWIND :
				iSkillLv = ObscuredPrefs.GetInt("act_skill_2");
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill_2",iSkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_3_SD_STUN :
				iSkillLv = ObscuredPrefs.GetInt("act_skill_3");
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill_3",iSkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL :
				iSkillLv = ObscuredPrefs.GetInt("act_skill_4");
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill_4",iSkillLv);
				break;
			case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK :
				iSkillLv = ObscuredPrefs.GetInt("act_skill_5");
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill_5",iSkillLv);
				break;
			
			case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK :
				// Skill six keeps the indexed key here too, which matches the key UpdateUI and
				// OnSkillSix read.
				iSkillLv = ObscuredPrefs.GetInt("act_skill6_" + CurrentPlayerIndex);
				iSkillLv++;
				m_iCurrentLV = iSkillLv;
				if( iSkillLv > 5 ) iSkillLv = 5;
				ObscuredPrefs.SetInt("act_skill6_"+ CurrentPlayerIndex,iSkillLv);
				break;
			case eSKILL.PASSIVE_ATK_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_atklv");
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_atklv", iSkillLv);
				break;
			case eSKILL.PASSIVE_ARMOR_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_armor_lv");
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_armor_lv", iSkillLv);
				break;
			case eSKILL.PASSIVE_CRITICAL_DMG_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_criti_dmg_lv");
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_criti_dmg_lv", iSkillLv);
				break;
			case eSKILL.PASSIVE_CRITICAL_RATIO_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_criti_ratio_lv");
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_criti_ratio_lv", iSkillLv);
				break;
			case eSKILL.PASSIVE_HP_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_hpup_lv");
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_hpup_lv", iSkillLv);
				break;
			case eSKILL.PASSIVE_MOVE_SPEED_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_speed_lv");
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_speed_lv", iSkillLv);
				break;
			case eSKILL.PASSIVE_MP_UP :
				iSkillLv = ObscuredPrefs.GetInt("psv_mp_lv");
				m_iCurrentLV = iSkillLv;
				iSkillLv++;
				if( iSkillLv > MAX_LV_15 ) iSkillLv = MAX_LV_15;
				ObscuredPrefs.SetInt("psv_mp_lv", iSkillLv);
				break;
			}
		}

	}
	
	/// <summary>
	/// Reselects the entry just bought so the panel shows its new state. For actives, m_iCurrentLV
	/// holds the new 1-based level, and each OnSkill* handler subtracts 1. For example, buying slot
	/// index 2 stores 3, and OnSkillOne("3") shows index 2 again, where its level test then hides
	/// both buttons.
	/// </summary>
	void UpdateCurrentInfo()
	{
		Debug.Log("m_eCurrentSkill:"+m_eCurrentSkill);
		switch( m_eCurrentSkill )
		{
		case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR 	:	
			OnSkillOne(m_iCurrentLV.ToString());
			break;
		case eSKILL.ACTIVE_SKILL_2_WHIRLWIND	:	
			OnSkillTwo(m_iCurrentLV.ToString());
			break;
		case eSKILL.ACTIVE_SKILL_3_SD_STUN		:	
			OnSkillThree(m_iCurrentLV.ToString());
			break;
		case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL	:	
			OnSkillFour(m_iCurrentLV.ToString());
			break;
		case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK :	
			OnSkillFive(m_iCurrentLV.ToString());
			break;
		case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK :	
			OnSkillSix(m_iCurrentLV.ToString());
			break;
			
			
			
		// Passive handlers ignore m_iCurrentLV and reload the stored level, so the value
		// OnSkillLevelUp left there does not matter for these cases.
		case eSKILL.PASSIVE_ATK_UP    	    	:	
			OnPsvAtkUp();
			break;
		case eSKILL.PASSIVE_ARMOR_UP     		:	
			OnPsvArmorUp();
			break;
		case eSKILL.PASSIVE_CRITICAL_DMG_UP		:	
			OnPsv_CritiDmg();
			break;
		case eSKILL.PASSIVE_CRITICAL_RATIO_UP	:	
			OnPsvCriti_Ratio();
			break;
		case eSKILL.PASSIVE_HP_UP       		:	
			OnPsvHpUp();
			break;
		case eSKILL.PASSIVE_MOVE_SPEED_UP    	:	
			OnPsvSpeedUp();
			break;
		case eSKILL.PASSIVE_MP_UP        		:	
			OnPsvMpUp();
			break;
			
		}
	}
	
	

    /// <summary>
    /// Returns to the inventory scene when that is where the player came from. Otherwise it goes to
    /// the world map. The Escape key also ends up here.
    /// </summary>
    void OnExitPetStore()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        if (DHGlobal.m_PrevLoadingSceneName == "DHInventoryScene") DHGlobal.m_LoadingSceneName = "DHInventoryScene";
        else DHGlobal.m_LoadingSceneName = "DHWorldMap";
        MoveScene(DHGlobal.m_LoadingSceneName);
    }
    /// <summary>
    /// Leaves this screen. It records "SkillScene" as the previous scene, stores the destination in
    /// DHGlobal.m_LoadingSceneName, and loads the short loader scene additively. The destination is
    /// passed only through that global.
    /// </summary>
    void MoveScene(string SceneName)
	{
		// A load already in progress makes further exit requests no-ops, so repeated taps or
		// Escape presses don't stack loader scenes.
		if( DHGlobal.g_bSceneLoading )
			return;
		
		if( string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName) ) DHGlobal.m_LoadingSceneName = "DHInventoryScene";
		DHGlobal.m_PrevLoadingSceneName = "SkillScene";
		
		DHGlobal.m_LoadingSceneName = SceneName;
		SceneManager.LoadScene ("DHShortLoaderScene",LoadSceneMode.Additive );
	}
	
	/// <summary>
	/// Posts a PLAYER_NOTIFICATION carrying this GameObject and a new event of the given type.
	/// Almost every handler sends BUTTON_PRESS through it first.
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player notification = new Noti_Player();
        notification.player = gameObject;
        notification.playerEvent = DHPlayerEvent.Create(EventType);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", notification);
    }
	
	/// <summary>
	/// Fills m_iNeedGem, m_iNeedGold and both price labels for an active slot index, using the
	/// female archer table or DHSkill. The learn handlers recompute their own price and don't rely
	/// on these fields.
	/// </summary>
	private void OnShowNeedPriceActive(eSKILL m_IneCurrentSkill, int Lv)
	{		
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			m_iNeedGem = DHSkill_FemaleArcher.GetNeedGemActive(m_IneCurrentSkill, Lv);
			m_iNeedGold = DHSkill_FemaleArcher.GetNeedGoldActive(m_IneCurrentSkill, Lv);
		}
		else
		{
			m_iNeedGem = DHSkill.GetNeedGemActive(m_IneCurrentSkill, Lv);
			m_iNeedGold = DHSkill.GetNeedGoldActive(m_IneCurrentSkill, Lv);
		}
		m_uiLearnGold.text = m_iNeedGold.ToString();
		m_uiLearnGem.text = m_iNeedGem.ToString();
	}
	
	/// <summary>
	/// The passive counterpart of OnShowNeedPriceActive, with Lv being the stored passive level.
	/// </summary>
	private void OnShowNeedPricePassive(eSKILL m_IneCurrentSkill, int Lv)
	{
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			m_iNeedGem = DHSkill_FemaleArcher.GetNeedGemPassive(m_IneCurrentSkill, Lv);
			m_iNeedGold = DHSkill_FemaleArcher.GetNeedGoldPassive(m_IneCurrentSkill, Lv);

		}
		
		else
		{
			m_iNeedGem = DHSkill.GetNeedGemPassive(m_IneCurrentSkill, Lv);
			m_iNeedGold = DHSkill.GetNeedGoldPassive(m_IneCurrentSkill, Lv);
		}
		m_uiLearnGold.text = m_iNeedGold.ToString();
		m_uiLearnGem.text = m_iNeedGem.ToString();
	}
	
	/// <summary>
	/// Shows active skill one at a slot. strNum is the 1-based slot number from the event, and
	/// int.Parse throws if it isn't numeric. The handler sets the selection, fills the limit,
	/// title, description and price, then gates the purchase buttons.
	/// </summary>
	private void OnSkillOne(string strNum)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		m_iCurrentLV    = int.Parse(strNum);
		// Converts to the 0-based index used by every table lookup and by the comparison with the
		// stored level. "1" becomes 0.
		m_iCurrentLV    = m_iCurrentLV -1;
		m_eCurrentSkill = eSKILL.ACTIVE_SKILL_1_LAND_TREMOR;
		// The DHSkill value is computed first and replaced for the female archer. The damage,
		// cooldown and mana lookups below follow the same pattern.
		int iLimitLv = DHSkill.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
		}
		// The level number is appended to the localized caption by string concatenation.
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;

		m_TitleName.text = m_skilltext.GetList(eSkillTxt.TREMOR);
		float fDamage = DHSkill.GetDamage(m_eCurrentSkill, m_iCurrentLV);
		int iCoolTime = DHSkill.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
		int iManaNeed = DHSkill.GetMP(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fDamage = DHSkill_FemaleArcher.GetDamage(m_eCurrentSkill, m_iCurrentLV);
			iCoolTime = DHSkill_FemaleArcher.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
			iManaNeed = DHSkill_FemaleArcher.GetMP(m_eCurrentSkill, m_iCurrentLV);
		}
		
		OnShowNeedPriceActive(m_eCurrentSkill, m_iCurrentLV);
		
		
		// Indices 0 to 4 select that slot's text, and any other index falls back to the first
		// slot's text. Slot "3" gives index 2, which shows ACTIVE_SKILL_1_3.
		switch( m_iCurrentLV )
		{
		case 0 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_1).Replace("\\n","\n");
			break;
		case 1 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_2).Replace("\\n","\n");
			break;
		case 2 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_3).Replace("\\n","\n");
			break;
		case 3 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_4).Replace("\\n","\n");
			break;
		case 4:
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_5).Replace("\\n","\n");
			break;
		default	:
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_1).Replace("\\n","\n");
			break;
		}
		
		// First gate: with the hero's level at or above the limit both buttons appear. Below the
		// limit only the gem button does. The stored-level test below can still hide both.
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		// Stored level for skill one, read from the plain key unless the hero is the female
		// archer.
		ObscuredInt iSkill1 = ObscuredPrefs.GetInt("act_skill_1");
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill1 = ObscuredPrefs.GetInt("act_skill1_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		// This hides both buttons unless the selected slot is the next one to buy. With a stored
		// level of 3, slots 0 to 2 are owned. Picking "3" (index 2) or "5" (index 4) hides them,
		// while picking "4" (index 3) shows them. A stored level of 0 leaves only slot 0 buyable.
		if(m_iCurrentLV != (int)iSkill1)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	
	/// <summary>
	/// Same flow as OnSkillOne for active skill two, with its own title, texts and "act_skill_2" or
	/// "act_skill2_" key. Only the price display sits after the description here, which doesn't
	/// change the result.
	/// </summary>
	private void OnSkillTwo(string strNum)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		m_iCurrentLV    = int.Parse(strNum);
		m_iCurrentLV   = m_iCurrentLV -1;
		m_eCurrentSkill = eSKILL.ACTIVE_SKILL_2_WHIRLWIND;
		int iLimitLv = DHSkill.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.WHIRLWIND);
		float fDamage = DHSkill.GetDamage(m_eCurrentSkill, m_iCurrentLV);
		int iCoolTime = DHSkill.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
		int iManaNeed = DHSkill.GetMP(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fDamage = DHSkill_FemaleArcher.GetDamage(m_eCurrentSkill, m_iCurrentLV);
			iCoolTime = DHSkill_FemaleArcher.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
			iManaNeed = DHSkill_FemaleArcher.GetMP(m_eCurrentSkill, m_iCurrentLV);
		}
		// Indices 0 to 4 map to ACTIVE_SKILL_2_1 through 2_5, and anything else shows 2_1.
		switch( m_iCurrentLV )
		{
		case 0 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_1).Replace("\\n","\n");
			break;
		case 1 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_2).Replace("\\n","\n");
			break;
		case 2 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_3).Replace("\\n","\n");
			break;
		case 3 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_4).Replace("\\n","\n");
			break;
		case 4:
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_5).Replace("\\n","\n");
			break;
		default	:
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_1).Replace("\\n","\n");
			break;
		}
		
		OnShowNeedPriceActive(m_eCurrentSkill, m_iCurrentLV);
		
		
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		// Both buttons are hidden unless the chosen index equals the stored level, so only the
		// next unbought slot stays purchasable.
		ObscuredInt iSkill2 = ObscuredPrefs.GetInt("act_skill_2");
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill2 = ObscuredPrefs.GetInt("act_skill2_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		if(m_iCurrentLV != (int)iSkill2)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
		
	}
	/// <summary>
	/// Same flow as OnSkillOne for active skill three, keyed by "act_skill_3", or "act_skill3_"
	/// plus the index for the female archer.
	/// </summary>
	void OnSkillThree(string strNum)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		m_iCurrentLV    = int.Parse(strNum);
		m_iCurrentLV   = m_iCurrentLV - 1;
		m_eCurrentSkill = eSKILL.ACTIVE_SKILL_3_SD_STUN;
		int iLimitLv = DHSkill.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.SKILL_SHIELD_STUN);
		float fDamage = DHSkill.GetDamage(m_eCurrentSkill, m_iCurrentLV);
		int iCoolTime = DHSkill.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
		int iManaNeed = DHSkill.GetMP(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fDamage = DHSkill_FemaleArcher.GetDamage(m_eCurrentSkill, m_iCurrentLV);
			iCoolTime = DHSkill_FemaleArcher.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
			iManaNeed = DHSkill_FemaleArcher.GetMP(m_eCurrentSkill, m_iCurrentLV);
		}
		switch( m_iCurrentLV )
		{
		case 0 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed)  + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_1).Replace("\\n","\n");
			break;
		case 1 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_2).Replace("\\n","\n");
			break;
		case 2 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_3).Replace("\\n","\n");
			break;
		case 3 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_4).Replace("\\n","\n");
			break;
		case 4:
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_5).Replace("\\n","\n");
			break;
		default	:
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_1).Replace("\\n","\n");
			break;
		}
		OnShowNeedPriceActive(m_eCurrentSkill, m_iCurrentLV);
		
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		
		ObscuredInt iSkill3 = ObscuredPrefs.GetInt("act_skill_3");
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill3 = ObscuredPrefs.GetInt("act_skill3_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		// Hides both buttons for any slot other than the next one to buy.
		if(m_iCurrentLV != (int)iSkill3)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	
	/// <summary>
	/// Same flow as OnSkillOne for active skill four, keyed by "act_skill_4", or "act_skill4_" plus
	/// the index for the female archer.
	/// </summary>
	void OnSkillFour(string strNum)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		m_iCurrentLV    = int.Parse(strNum);
		m_iCurrentLV   = m_iCurrentLV - 1;
		m_eCurrentSkill = eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL;
		int iLimitLv = DHSkill.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.SKILL_ROLL);
		float fDamage = DHSkill.GetDamage(m_eCurrentSkill, m_iCurrentLV);
		int iCoolTime = DHSkill.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
		int iManaNeed = DHSkill.GetMP(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fDamage = DHSkill_FemaleArcher.GetDamage(m_eCurrentSkill, m_iCurrentLV);
			iCoolTime = DHSkill_FemaleArcher.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
			iManaNeed = DHSkill_FemaleArcher.GetMP(m_eCurrentSkill, m_iCurrentLV);
		}
		switch( m_iCurrentLV )
		{
		case 0 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_1).Replace("\\n","\n");
			break;
		case 1 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_2).Replace("\\n","\n");
			break;
		case 2 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_3).Replace("\\n","\n");
			break;
		case 3 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_4).Replace("\\n","\n");
			break;
		case 4:
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_5).Replace("\\n","\n");
			break;
		default	:
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_1).Replace("\\n","\n");
			break;
		}
		OnShowNeedPriceActive(m_eCurrentSkill, m_iCurrentLV);
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		
		ObscuredInt iSkill4 = ObscuredPrefs.GetInt("act_skill_4");
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill4 = ObscuredPrefs.GetInt("act_skill4_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		// Hides both buttons for any slot other than the next one to buy.
		if(m_iCurrentLV != (int)iSkill4)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	
	/// <summary>
	/// Same flow as OnSkillOne for active skill five, keyed by "act_skill_5", or "act_skill5_" plus
	/// the index for the female archer.
	/// </summary>
	void OnSkillFive(string strNum)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_iCurrentLV    = int.Parse(strNum);
		m_iCurrentLV   = m_iCurrentLV - 1;
		m_eCurrentSkill = eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK;
		int iLimitLv = DHSkill.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.COUNT_ATTACK);
		float fDamage = DHSkill.GetDamage(m_eCurrentSkill, m_iCurrentLV);
		int iCoolTime = DHSkill.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
		int iManaNeed = DHSkill.GetMP(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fDamage = DHSkill_FemaleArcher.GetDamage(m_eCurrentSkill, m_iCurrentLV);
			iCoolTime = DHSkill_FemaleArcher.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
			iManaNeed = DHSkill_FemaleArcher.GetMP(m_eCurrentSkill, m_iCurrentLV);
		}
		Debug.Log("m_iCurrentLV>>>>>>>>>>>>" + m_iCurrentLV);
		switch( m_iCurrentLV )
		{
		case 0 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_5_1).Replace("\\n","\n");
			break;
		case 1 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_5_2).Replace("\\n","\n");
			break;
		case 2 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_5_3).Replace("\\n","\n");
			break;
		case 3 :
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_5_4).Replace("\\n","\n");
			break;
		case 4:
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_5_5).Replace("\\n","\n");
			break;
		default	:
			m_Explain.text = m_skilltext.GetRestString(fDamage,iCoolTime,iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_5_1).Replace("\\n","\n");
			break;
		}
		OnShowNeedPriceActive(m_eCurrentSkill, m_iCurrentLV);
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		
		
		ObscuredInt iMySkillLv = ObscuredPrefs.GetInt("act_skill_5");
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iMySkillLv =  ObscuredPrefs.GetInt("act_skill5_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}

		Debug.Log("iMySkillLv:"+iMySkillLv+"m_iCurrentLV:"+m_iCurrentLV);
		// Hides both buttons for any slot other than the next one to buy.
		if(m_iCurrentLV != (int)iMySkillLv)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
		
	}
	
	
    /// <summary>
    /// Same flow as OnSkillOne for active skill six. Its stored level uses only the indexed
    /// "act_skill6_" key, whatever the hero.
    /// </summary>
    void OnSkillSix(string strNum)
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        m_iCurrentLV = int.Parse(strNum);
        m_iCurrentLV = m_iCurrentLV - 1;
        m_eCurrentSkill = eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK;
        int iLimitLv = DHSkill.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            iLimitLv = DHSkill_FemaleArcher.GetLimitLvActive(m_eCurrentSkill, m_iCurrentLV);
        }
        m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;
        m_TitleName.text = m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_FURIOUS_ATTACK);
        float fDamage = DHSkill.GetDamage(m_eCurrentSkill, m_iCurrentLV);
        int iCoolTime = DHSkill.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
        int iManaNeed = DHSkill.GetMP(m_eCurrentSkill, m_iCurrentLV);
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            fDamage = DHSkill_FemaleArcher.GetDamage(m_eCurrentSkill, m_iCurrentLV);
            iCoolTime = DHSkill_FemaleArcher.GetCoolTime(m_eCurrentSkill, m_iCurrentLV);
            iManaNeed = DHSkill_FemaleArcher.GetMP(m_eCurrentSkill, m_iCurrentLV);
        }
        Debug.Log("m_iCurrentLV>>>>>>>>>>>>" + m_iCurrentLV);
        switch (m_iCurrentLV)
        {
            case 0:
                m_Explain.text = m_skilltext.GetRestString(fDamage, iCoolTime, iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_6_1).Replace("\\n", "\n");
                break;
            case 1:
                m_Explain.text = m_skilltext.GetRestString(fDamage, iCoolTime, iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_6_2).Replace("\\n", "\n");
                break;
            case 2:
                m_Explain.text = m_skilltext.GetRestString(fDamage, iCoolTime, iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_6_3).Replace("\\n", "\n");
                break;
            case 3:
                m_Explain.text = m_skilltext.GetRestString(fDamage, iCoolTime, iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_6_4).Replace("\\n", "\n");
                break;
            case 4:
                m_Explain.text = m_skilltext.GetRestString(fDamage, iCoolTime, iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_6_5).Replace("\\n", "\n");
                break;
            default:
                m_Explain.text = m_skilltext.GetRestString(fDamage, iCoolTime, iManaNeed) + "\n\n" + m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_6_1).Replace("\\n", "\n");
                break;

        }
        OnShowNeedPriceActive(m_eCurrentSkill, m_iCurrentLV);
        if (iCurrentPlayerLv >= iLimitLv)
        {
            m_GoldButton.SetActive(true);
            m_GemButton.SetActive(true);
        }
        else
        {
            m_GemButton.SetActive(true);
            m_GoldButton.SetActive(false);
        }
        // No plain-key branch here, which matches how OnSkillLevelUp and UpdateUI store and read
        // skill six.
        ObscuredInt iMySkillLv = ObscuredPrefs.GetInt("act_skill6_" + (int)DHGlobal.g_CurrentPlayerIndex);
        Debug.Log("iMySkillLv:" + iMySkillLv + "m_iCurrentLV:" + m_iCurrentLV);
        if (m_iCurrentLV != (int)iMySkillLv)
        {
            m_GoldButton.SetActive(false);
            m_GemButton.SetActive(false);
        }

    }
	
	/// <summary>
	/// Selects the attack-up passive. It loads the stored level into m_iCurrentLV and updates its
	/// "n/15" label. It then fills the limit, title, description and price for that level, and
	/// gates the buttons the same way as the active handlers.
	/// </summary>
	void OnPsvAtkUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		// The female archer reads "psv_atklv_" plus her index. Every other hero reads the plain
		// "psv_atklv".
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_atklv_" + (int)DHGlobal.g_CurrentPlayerIndex);
			Debug.Log("m_iCurrentLV:"+m_iCurrentLV);
		}
		else
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_atklv");
		}
		
		m_Psv_AtkUp.text = m_iCurrentLV.ToString() +"/"+ MAX_LV_15;
		m_eCurrentSkill = eSKILL.PASSIVE_ATK_UP;
		// The limit and ratio are looked up with the current stored level, so they describe the
		// next purchase rather than a chosen slot.
		int iLimitLv = DHSkill.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.ATK_UP);
		float fAddUpRatio = DHSkill.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fAddUpRatio = DHSkill_FemaleArcher.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		}	
		
		
		// The description is the localized passive text, a blank line, and the rest string built
		// from the entry and its ratio.
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_ATK_UP) +"\n\n" + m_skilltext.GetPassiveRestString(m_eCurrentSkill, fAddUpRatio);
		OnShowNeedPricePassive(m_eCurrentSkill, m_iCurrentLV);
		
		// The same level gate as the active handlers. The gem button stays visible below the
		// limit.
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		
		// Reloads the stored level and hides both buttons once it reaches MAX_LV_15. At 14 a
		// purchase is still offered. At 15 none is.
		ObscuredInt iSkill = ObscuredPrefs.GetInt("psv_atklv");
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill = ObscuredPrefs.GetInt("psv_atklv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		
		if(MAX_LV_15 <= (int)iSkill)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
		
	}
	/// <summary>
	/// Same flow as OnPsvAtkUp for critical ratio, keyed by "psv_criti_ratio_lv", or
	/// "psv_cri_ratio_lv_" plus the index for the female archer.
	/// </summary>
	void OnPsvCriti_Ratio()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iSkill=0;
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_cri_ratio_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_criti_ratio_lv");
		}
		
		m_Psv_Criti_Ratio_Up.text = m_iCurrentLV.ToString() +"/"+ MAX_LV_15;
		m_eCurrentSkill = eSKILL.PASSIVE_CRITICAL_RATIO_UP;
		int iLimitLv = DHSkill.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.CRITICAL_RATIO);
		float fAddUpRatio = DHSkill.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fAddUpRatio = DHSkill_FemaleArcher.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		}
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_CRITICAL_RATIO_UP) + "\n\n" +m_skilltext.GetPassiveRestString(m_eCurrentSkill, fAddUpRatio);
		OnShowNeedPricePassive(m_eCurrentSkill, m_iCurrentLV);
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill = ObscuredPrefs.GetInt("psv_cri_ratio_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			iSkill = ObscuredPrefs.GetInt("psv_criti_ratio_lv");
		}
		// Hides both buttons at the 15 cap.
		if(MAX_LV_15 <= iSkill)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
		
	}
	/// <summary>
	/// Same flow as OnPsvAtkUp for critical damage, keyed by "psv_criti_dmg_lv", or
	/// "psv_cri_dmg_lv_" plus the index for the female archer.
	/// </summary>
	void OnPsv_CritiDmg()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iSkill=0;
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_cri_dmg_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_criti_dmg_lv");
		}
		
		m_Psv_Criti_Dmg_Up.text = m_iCurrentLV.ToString() +"/"+ MAX_LV_15;
		m_eCurrentSkill = eSKILL.PASSIVE_CRITICAL_DMG_UP;
		int iLimitLv = DHSkill.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.CIRITICAL_DMG);
		float fAddUpRatio = DHSkill.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fAddUpRatio = DHSkill_FemaleArcher.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		}
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_CRITICAL_DMG_UP) +"\n\n" + m_skilltext.GetPassiveRestString(m_eCurrentSkill, fAddUpRatio);
		OnShowNeedPricePassive(m_eCurrentSkill, m_iCurrentLV);
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill = ObscuredPrefs.GetInt("psv_cri_dmg_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			iSkill = ObscuredPrefs.GetInt("psv_criti_dmg_lv");
		}
		// Hides both buttons at the 15 cap.
		if(MAX_LV_15 <= iSkill)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	/// <summary>
	/// Same flow as OnPsvAtkUp for move speed, keyed by "psv_speed_lv", or "psv_spd_lv_" plus the
	/// index for the female archer.
	/// </summary>
	void OnPsvSpeedUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		ObscuredInt iSkill=0;
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_spd_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_speed_lv");
		}
		
		m_Psv_Move_SpeedUp.text = m_iCurrentLV.ToString() +"/"+ MAX_LV_15;
		m_eCurrentSkill = eSKILL.PASSIVE_MOVE_SPEED_UP;
		int iLimitLv = DHSkill.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.SPEED_UP);
		float fAddUpRatio = DHSkill.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fAddUpRatio = DHSkill_FemaleArcher.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		}
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_MOVE_SPEED_UP) +"\n\n" + m_skilltext.GetPassiveRestString(m_eCurrentSkill, fAddUpRatio);
		OnShowNeedPricePassive(m_eCurrentSkill, m_iCurrentLV);
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill = ObscuredPrefs.GetInt("psv_spd_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			iSkill = ObscuredPrefs.GetInt("psv_speed_lv");
		}
		// Hides both buttons at the 15 cap.
		if(MAX_LV_15 <= (int)iSkill)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	
	/// <summary>
	/// Same flow as OnPsvAtkUp for health, keyed by "psv_hpup_lv", or "psv_hpup_lv_" plus the index
	/// for the female archer.
	/// </summary>
	void OnPsvHpUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		ObscuredInt iSkill=0;
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_hpup_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
			Debug.Log("m_iCurrentLV>>>>>>>" + m_iCurrentLV);
		}
		else
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_hpup_lv");
		}
		
		m_Psv_HP_Up.text = m_iCurrentLV.ToString() +"/"+ MAX_LV_15;
		m_eCurrentSkill = eSKILL.PASSIVE_HP_UP;
		int iLimitLv = DHSkill.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.HEALTH_UP);
		float fAddUpRatio = DHSkill.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fAddUpRatio = DHSkill_FemaleArcher.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
			Debug.Log("m_iCurrentLV>>>>>>>" + m_iCurrentLV + "fAddUpRatio:" + fAddUpRatio);
		}
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_HP_UP) +"\n\n" + m_skilltext.GetPassiveRestString(m_eCurrentSkill, fAddUpRatio);
		OnShowNeedPricePassive(m_eCurrentSkill, m_iCurrentLV);
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill = ObscuredPrefs.GetInt("psv_hpup_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			iSkill = ObscuredPrefs.GetInt("psv_hpup_lv");
		}
		// Hides both buttons at the 15 cap.
		if(MAX_LV_15 <= iSkill)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
		
	}
	/// <summary>
	/// Same flow as OnPsvAtkUp for armor, keyed by "psv_armor_lv", or "psv_armor_lv_" plus the
	/// index for the female archer.
	/// </summary>
	void OnPsvArmorUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		ObscuredInt iSkill=0;
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_armor_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_armor_lv");
		}
		
		m_Psv_Armor_Up.text = m_iCurrentLV.ToString() +"/"+ MAX_LV_15;
		m_eCurrentSkill = eSKILL.PASSIVE_ARMOR_UP;
		int iLimitLv = DHSkill.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.SHIELD_UP);
		float fAddUpRatio = DHSkill.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fAddUpRatio = DHSkill_FemaleArcher.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		}
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_ARMOR_UP) +"\n\n" + m_skilltext.GetPassiveRestString(m_eCurrentSkill, fAddUpRatio);
		OnShowNeedPricePassive(m_eCurrentSkill, m_iCurrentLV);
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill = ObscuredPrefs.GetInt("psv_armor_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			iSkill = ObscuredPrefs.GetInt("psv_armor_lv");
		}
		// Hides both buttons at the 15 cap.
		if(MAX_LV_15 <= (int)iSkill)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	/// <summary>
	/// Same flow as OnPsvAtkUp for mana, keyed by "psv_mp_lv", or "psv_mp_lv_" plus the index for
	/// the female archer.
	/// </summary>
	void OnPsvMpUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		ObscuredInt iSkill=0;
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_mp_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			m_iCurrentLV = ObscuredPrefs.GetInt("psv_mp_lv");
		}
		
		m_Psv_Mp_Up.text = m_iCurrentLV.ToString() +"/"+ MAX_LV_15;
		m_eCurrentSkill = eSKILL.PASSIVE_MP_UP;
		int iLimitLv = DHSkill.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			iLimitLv = DHSkill_FemaleArcher.GetLimitLvPassive(m_eCurrentSkill, m_iCurrentLV);
		}
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv;		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.MANA_UP);
		float fAddUpRatio = DHSkill.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		if( DHGlobal.g_CurrentPlayerIndex==PLAYER.FEMALE_ARCHER)
		{
			fAddUpRatio = DHSkill_FemaleArcher.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		}
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_MP_UP) +"\n\n" + m_skilltext.GetPassiveRestString(m_eCurrentSkill, fAddUpRatio);
		OnShowNeedPricePassive(m_eCurrentSkill, m_iCurrentLV);
		if(iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else 
		{
			m_GemButton.SetActive (true);
			m_GoldButton.SetActive (false);
		}
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			iSkill = ObscuredPrefs.GetInt("psv_mp_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			iSkill = ObscuredPrefs.GetInt("psv_mp_lv");
		}
		// Hides both buttons at the 15 cap.
		if(MAX_LV_15 <= iSkill)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
    /// <summary>
    /// Handles the Escape key, which is the back button on Android. It first closes an open notice
    /// popup. With no popup open, it leaves the screen the same way as the exit button. Each press
    /// does only one of the two.
    /// </summary>
    void LateUpdate()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (m_PopUp.activeInHierarchy)
            {
                OnExitPopup();
            }           
            else
            {
                OnExitPetStore();
            }            
        }
    }
}
