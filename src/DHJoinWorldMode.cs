/*
 * Challenge menu panel. Each time it is enabled, it fills its labels from the DHLoadTextBase on
 * m_UIGameManager and shows or hides the locks for time attack, boss raid and explore according to
 * two saved score prefs. While boss raid is unlocked, Update turns the boss-raid limit label into
 * a countdown read from the "BossRaidLimitTime" pref. The countdown runs until DHStaminaTimer
 * reports the wait finished.
 */
using UnityEngine;
using DungeonDLL;

public class DHJoinWorldMode : MonoBehaviour 
{	
	public UILabel 		m_uiComingSoon;
	public GameObject	m_UIGameManager;

	private DHLoadTextBase m_LoadTextBase;

	public UILabel m_uilabelTitle;
	public UILabel m_uilabelTimeAttack;
	public UILabel m_uilabelExplore;
    public UILabel m_uilabelBossRaid;

    public UILabel m_uiTimeAttackLvLimit;
    public UILabel m_uiExploreLvLimit;
    public UILabel m_uiBossRaidLvLimit;

	public GameObject m_Lock_TimeAttack;
	public GameObject m_Lock_ExploreMode;
    public GameObject m_Lock_BossRaidMode;

    /// <summary>
    /// Set only by OnEnable; it gates the boss-raid countdown in Update.
    /// </summary>
    public bool m_bLevelMore10 = false;
	
	void OnEnable () 
	{
        m_bLevelMore10 = false;

		m_LoadTextBase = m_UIGameManager.GetComponent<DHLoadTextBase>();
		
		m_uilabelTitle.text = m_LoadTextBase.GetList( eTownTxt.CHALLENGE_TITLE );
		
		m_uilabelTimeAttack.text = m_LoadTextBase.GetList( eTownTxt.TIME_ATTACK_ENTER );
		m_uilabelExplore.text 	= m_LoadTextBase.GetList( eTownTxt.WORLD_MODE_ENTER );
        m_uilabelBossRaid.text = m_LoadTextBase.GetList(eTownTxt.BOSS_RAID_ENTER);

        // The localized text holds a backslash followed by n, and these two characters are turned
        // into real line breaks here.
        m_uiTimeAttackLvLimit.text  = m_LoadTextBase.GetList( eTownTxt.LEVEL_LIMIT_10 ).Replace( "\\n", "\n" );
        m_uiExploreLvLimit.text     = m_LoadTextBase.GetList( eTownTxt.LEVEL_LIMIT_40 ).Replace( "\\n", "\n" );
        m_uiBossRaidLvLimit.text    = m_LoadTextBase.GetList(eTownTxt.LEVEL_LIMIT_10).Replace("\\n", "\n");

		// This one score pref unlocks both time attack and boss raid; explore is unlocked
		// separately by "curr_normal_score5_9" below.
		if( TPlayerPrefs.GetInt( "curr_normal_score1_9", 0 ) > 0 )
		{
            m_bLevelMore10 = true;
			m_Lock_TimeAttack.gameObject.SetActive( false );
            m_Lock_BossRaidMode.gameObject.SetActive( false );
            m_uiTimeAttackLvLimit.enabled = false;
            m_uiBossRaidLvLimit.enabled = false;
		}
		else
		{
            m_bLevelMore10 = false;
			m_Lock_TimeAttack.gameObject.SetActive( true );
            m_Lock_BossRaidMode.gameObject.SetActive( true );
            m_uiTimeAttackLvLimit.enabled = true;
            m_uiBossRaidLvLimit.enabled = true;
		}
		
		if( TPlayerPrefs.GetInt( "curr_normal_score5_9", 0 ) > 0 )
		{
			m_Lock_ExploreMode.gameObject.SetActive( false );
            m_uiExploreLvLimit.enabled = false;
		}
		else
		{
			m_Lock_ExploreMode.gameObject.SetActive( true );
            m_uiExploreLvLimit.enabled = true;
		}
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
        if (m_bLevelMore10)
        {
            if ( DHStaminaTimer.m_Finish_BossRaidWaitingTime == false )
            {
                int iTime = TPlayerPrefs.GetInt("BossRaidLimitTime", 0);

                // A stored value above the maximum is written back clamped, so the pref never
                // holds more than BOSS_RAID_LIMIT_TIME after this.
                if ( iTime > DHStaminaTimer.BOSS_RAID_LIMIT_TIME )
                {
                    TPlayerPrefs.SetInt("BossRaidLimitTime", DHStaminaTimer.BOSS_RAID_LIMIT_TIME);
                    iTime = TPlayerPrefs.GetInt("BossRaidLimitTime", 0);
                }

                // Seconds are not zero-padded: 125 gives minutes 2 and seconds 5, shown as "2:5".
                int minutes = (iTime / 60);
                int seconds = (iTime % 60);

                if (m_uiBossRaidLvLimit.enabled == false)
                {
                    m_uiBossRaidLvLimit.enabled = true;
                }

                // Replaces the level-limit text set in OnEnable with the left-time caption and the
                // countdown.
                m_uiBossRaidLvLimit.text = m_LoadTextBase.GetList( eTownTxt.LEFT_TIME )+ "\n" + minutes + ":" + seconds;
            }
            else
            {
                if (m_uiBossRaidLvLimit.enabled == true)
                {                
                    m_uiBossRaidLvLimit.enabled = false;
                }
            }
        }
	
	}
}
