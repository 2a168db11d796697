/*
 * Runs the countdowns that refill dungeon entry keys, gate boss raid entry and reopen free item
 * shop rewards, with one set for the warrior and one for the other characters. Most
 * remaining-seconds values live in TPlayerPrefs, so they survive restarts. OnUpdateTimer reads
 * Time.deltaTime, so it expects one call per frame: it feeds frame time into every raid and shop
 * countdown, and once per accumulated second it steps the day, week and month mission timers and
 * the key refill. OnUseOn spends a key and restarts the refill through OnStartTimer.
 * OnPauseTimer(true) stamps the pause moment; OnPauseTimer(false) subtracts the elapsed seconds
 * from every stored countdown and grants the keys earned meanwhile.
 */
using UnityEngine;
using System;

using DungeonDLL;

/// <summary>
/// All state is static, so there is one set of countdowns per process, shared by every caller.
/// </summary>
public class DHStaminaTimer
{
	/// <summary>
	/// Seconds one key takes to refill; also the starting value and the upper clamp of both key
	/// countdowns.
	/// </summary>
	public static int DEFAULT_SECOND = 600;
	/// <summary>
	/// Seconds that SetBossRaidEnterTime writes as the boss raid wait; 3600 seconds is one hour.
	/// </summary>
	public static int BOSS_RAID_LIMIT_TIME =3600;
	/// <summary>
	/// Cap on the stored key count: refill halts and the done flag is set once the count reaches
	/// this.
	/// </summary>
	public static int MAX_COUNT_20 = 20;

	/// <summary>
	/// Seconds left until the warrior's next key. OnUpdateTimer decrements it once per second and
	/// adds a key when it drops below zero; OnPauseTimer(true) saves it as Keytime.
	/// </summary>
	private static int		iCurrentTimer = 0;
	/// <summary>
	/// Same countdown for the non-warrior characters, saved on pause as Keytime_&lt;player
	/// index&gt;.
	/// </summary>
	private static int		iCurrentTimer_arch=0;

	/// <summary>
	/// Frame time collected by OnUpdateTimer; the once-per-second work runs when this reaches 1 and
	/// then resets it to 0.
	/// </summary>
	private static float 	ftTime = 0f;
	/// <summary>
	/// True when the warrior's refill is halted, because the count is full or because
	/// OnPauseTimer(true) ran; while true OnUpdateTimer adds no warrior keys.
	/// </summary>
	private static bool		m_bDone		= false;
	/// <summary>
	/// Same halt flag for the non-warrior refill.
	/// </summary>
	private static bool		m_bDone_arch		= false;

	/// <summary>
	/// Set when OnUpdateTimer adds a key and after the warrior catch-up in OnPauseTimer(false);
	/// nothing in this class clears it.
	/// </summary>
	public static bool 		m_bUpdateTime		= false;
	/// <summary>
	/// Set only by OnPauseTimer(false) after it restores the non-warrior keys.
	/// </summary>
	public static bool 		m_bUpdateTime_arch		= false;

	//보스 레이드 
	public static bool 		m_Finish_BossRaidWaitingTime = false;
	//보스레이드 
	private static int      m_iBossRaid_NextEnterTime = 0;
	/// <summary>
	/// The raid and shop fields share one pattern: the int mirrors seconds stored in TPlayerPrefs,
	/// the float collects frame time until a whole second passes, and the public flag stops that
	/// countdown once it reaches zero.
	/// </summary>
	private static float    ftBossRaidNextTime = 0f;
	/// <summary>
	/// Non-warrior raid finish flag; its seconds are stored under bossraid_dtime_&lt;player
	/// index&gt;.
	/// </summary>
	public static bool 		m_Finish_BossRaidWaitingTime_arch = false;
	//보스레이드 archer
	private static int      m_iBossRaid_NextEnterTime_arch = 0;
	private static float    ftBossRaidNextTime_arch = 0f;

	//아이템 무료 구매 Gold하루1회 
	public static bool 		m_Finish_ItemGoldWaitingTime = false;
	/// <summary>
	/// Warrior gold seconds are stored under Free_Gold_DelayTime; the _arch twin under
	/// Free_gold_dtime_&lt;player index&gt;.
	/// </summary>
	private static int      m_iITEM_GOLD_NextRewardTime = 0;
	private static float    ftItemGold_RewardNextTime = 0f;
	public static bool 		m_Finish_ItemGoldWaitingTime_arch = false;
	private static int      m_iITEM_GOLD_NextRewardTime_arch = 0;
	private static float    ftItemGold_RewardNextTime_arch = 0f;

	//아이템 무료 구매 녹색석하루2회
	public static bool 		m_Finish_ItemStoneWaitingTime = false;
	/// <summary>
	/// Warrior stone seconds use Free_Stone_DelayTime; the non-warrior ones use
	/// Free_Stone_DelayTime_arch, which is not split by player index.
	/// </summary>
	private static int      m_iITEM_STONE_NextRewardTime = 0;
	private static float    ftItemStone_RewardNextTime = 0f;
	public static bool 		m_Finish_ItemStoneWaitingTime_arch = false;
	private static int      m_iITEM_STONE_NextRewardTime_arch = 0;
	private static float    ftItemStone_RewardNextTime_arch = 0f;

	//아이템 무료 구매 Gem하루2회
	public static bool 		m_Finish_ItemGemWaitingTime = false;
	/// <summary>
	/// Warrior gem seconds use Free_Gem_DelayTime; the non-warrior tick uses
	/// Free_gem_dtime_&lt;player index&gt;.
	/// </summary>
	private static int      m_iITEM_GEM_NextRewardTime = 0;
	private static float    ftItemGem_RewardNextTime = 0f;
	public static bool 		m_Finish_ItemGemWaitingTime_arch = false;
	private static int      m_iITEM_GEM_NextRewardTime_arch = 0;
	private static float    ftItemGem_RewardNextTime_arch = 0f;

	//아이템 무료 구매 키하루1회
	public static bool 		m_Finish_ItemKeyWaitingTime = false;
	/// <summary>
	/// Warrior key reward seconds use Free_Key_DelayTime; the non-warrior tick uses
	/// Free_key_dtime_&lt;player index&gt;.
	/// </summary>
	private static int      m_iITEM_KEY_NextRewardTime = 0;
	private static float    ftItemKey_RewardNextTime = 0f;
	public static bool 		m_Finish_ItemKeyWaitingTime_arch = false;
	private static int      m_iITEM_KEY_NextRewardTime_arch = 0;
	private static float    ftItemKey_RewardNextTime_arch = 0f;

	/// <summary>
	/// Restarts the key refill countdown for the current character only. The warrior uses the
	/// unsuffixed fields and every other character uses the _arch fields.
	/// </summary>
	public static void OnStartTimer()
	{
		// Zeroing the shared accumulator also delays the mission timer step, so the next
		// once-per-second work comes a full second after this call.
		ftTime = 0f;
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			iCurrentTimer = DEFAULT_SECOND;
			m_bDone		= false;
		}
		else
		{
			iCurrentTimer_arch = DEFAULT_SECOND;
			m_bDone_arch		= false;
		}
	}
	//워리어
	public static int GetCurrentSeconde()
	{
		// Clamps the warrior countdown into 0..600 in place before returning it. A -1 left by
		// OnUpdateTimer reads as 0, and a value above 600, which OnPauseTimer(false) produces when
		// the clock reads earlier than the stamp and keytime - dtime grows, reads as 600.
		if( iCurrentTimer > DEFAULT_SECOND )
		{
			iCurrentTimer = DEFAULT_SECOND;
		}else if(iCurrentTimer < 0)
		{
			iCurrentTimer = 0;
		}
		return   iCurrentTimer;
		
	}
	//아쳐
	public static int GetCurrentSecond_Archer()
	{
		// Same clamp for the non-warrior countdown, which OnUpdateTimer keeps decrementing even
		// while its done flag is true.
		if( iCurrentTimer_arch > DEFAULT_SECOND )
		{
			iCurrentTimer_arch = DEFAULT_SECOND;
		}else if(iCurrentTimer_arch < 0)
		{
			iCurrentTimer_arch = 0;
		}
		return   iCurrentTimer_arch;
		
	}


	//리워드시간설정 
	public static void SetRewardTownTime(int InPutTime)
	{
	}
	//보스 레이드 시간 설정
	public static void SetBossRaidEnterTime()
	{
		// Restarts both raid waits at once, whatever character is active. Each gets
		// BOSS_RAID_LIMIT_TIME written to storage and read back into its field, and its finish
		// flag is cleared so the per-second ticks resume.
		ftBossRaidNextTime = 0f;
		m_Finish_BossRaidWaitingTime = false;
		//워리어 
		TPlayerPrefs.SetInt( "BossRaidLimitTime", BOSS_RAID_LIMIT_TIME );
		m_iBossRaid_NextEnterTime = TPlayerPrefs.GetInt("BossRaidLimitTime",0);
		//아쳐
		TPlayerPrefs.SetInt( "bossraid_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex, BOSS_RAID_LIMIT_TIME );
		m_iBossRaid_NextEnterTime_arch = TPlayerPrefs.GetInt("bossraid_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
		m_Finish_BossRaidWaitingTime_arch = false;
	}
	//보스레이드 히든던전 연출시간 archer
	public static int OnBossRaidLimitTime_FemaleArcher( float fdeltatime)
	{
		// Once the flag is set the countdown stops and the field is returned unchanged until
		// SetBossRaidEnterTime or OnPauseTimer(false) clears the flag.
		if(m_Finish_BossRaidWaitingTime_arch == false )
		{
			ftBossRaidNextTime_arch += fdeltatime;

			// Each whole second re-reads storage rather than the field, so a write to the
			// preference elsewhere takes effect on the next tick. Zeroing the accumulator drops
			// any fraction past one second.
			if(ftBossRaidNextTime_arch >= 1f)
			{
				ftBossRaidNextTime_arch 					= 0f;
				m_iBossRaid_NextEnterTime_arch		= TPlayerPrefs.GetInt("bossraid_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// Example: a stored 3600 becomes 3599 and is written back, while a stored 1
				// becomes 0 and takes the else path. A missing key reads 0, goes to -1, and also
				// ends the wait with 0 stored.
				m_iBossRaid_NextEnterTime_arch--;

				if(	m_iBossRaid_NextEnterTime_arch	> 0	)
				{
					TPlayerPrefs.SetInt("bossraid_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,m_iBossRaid_NextEnterTime_arch );
					m_Finish_BossRaidWaitingTime_arch 		= false;		
				}
				else
				{
					TPlayerPrefs.SetInt("bossraid_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0 );
					m_Finish_BossRaidWaitingTime_arch 		= true;
				}
			}
			return m_iBossRaid_NextEnterTime_arch;
		}
		
		return m_iBossRaid_NextEnterTime_arch;
	}

	//보스레이드 히든던전 연출시간
	public static int OnBossRaidLimitTime( float fdeltatime)
	{
		// Warrior copy of the raid countdown above, using the fixed key BossRaidLimitTime.
		if(m_Finish_BossRaidWaitingTime == false )
		{
			ftBossRaidNextTime += fdeltatime;
			
			if(ftBossRaidNextTime >= 1f)
			{
				ftBossRaidNextTime 						= 0f;
				m_iBossRaid_NextEnterTime		= TPlayerPrefs.GetInt("BossRaidLimitTime",0);
				m_iBossRaid_NextEnterTime--;
				
				if(	m_iBossRaid_NextEnterTime	> 0	)
				{
					TPlayerPrefs.SetInt("BossRaidLimitTime",m_iBossRaid_NextEnterTime );
					m_Finish_BossRaidWaitingTime 		= false;		
				}
				else
				{
					TPlayerPrefs.SetInt("BossRaidLimitTime",0 );
					m_Finish_BossRaidWaitingTime 		= true;
				}
			}
			return m_iBossRaid_NextEnterTime;
		}
		
		return m_iBossRaid_NextEnterTime;
	}

	// 아이템 무료 구매 골드 보상시간 설정
	public static void SetRewardItemGoldTime()
	{
		// Sets no new duration. It only reloads both gold countdowns from storage and clears their
		// flags, so whatever last wrote the stored seconds decides how long the wait is.
		ftItemGold_RewardNextTime = 0f;
		m_Finish_ItemGoldWaitingTime = false;
		m_iITEM_GOLD_NextRewardTime = TPlayerPrefs.GetInt("Free_Gold_DelayTime",0);

		ftItemGold_RewardNextTime_arch = 0f;
		m_Finish_ItemGoldWaitingTime_arch = false;
		m_iITEM_GOLD_NextRewardTime_arch = TPlayerPrefs.GetInt("Free_gold_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
	}
	//아이템샵 무료구매 골드보상창 OnOff 타임 아쳐
	public static int OnItemShop_GOLDTIME_FemaleArher( float fdeltatime) 
	{
		// Same once-per-second countdown as the raid ones, on Free_gold_dtime_<player index>.
		if(m_Finish_ItemGoldWaitingTime_arch == false )
		{
			ftItemGold_RewardNextTime_arch += fdeltatime;
			
			if(ftItemGold_RewardNextTime_arch >= 1f)
			{
				ftItemGold_RewardNextTime_arch 						= 0f;
				m_iITEM_GOLD_NextRewardTime_arch		= TPlayerPrefs.GetInt("Free_gold_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				m_iITEM_GOLD_NextRewardTime_arch--;
				
				if(	m_iITEM_GOLD_NextRewardTime_arch	> 0	)
				{
					TPlayerPrefs.SetInt("Free_gold_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,m_iITEM_GOLD_NextRewardTime_arch );
					m_Finish_ItemGoldWaitingTime_arch 		= false;		
				}
				else
				{
					TPlayerPrefs.SetInt("Free_gold_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0 );
					m_Finish_ItemGoldWaitingTime_arch 		= true;
					// Posted only on the tick that ends the wait, because the flag set just above
					// stops any further ticks.
					DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GOLD_REWARD );
				}
			}
			return m_iITEM_GOLD_NextRewardTime_arch;
		}
		
		return m_iITEM_GOLD_NextRewardTime_arch;
	}
	//아이템샵 무료구매 골드보상창 OnOff 타임 전사
	public static int OnItemShop_GOLDTIME( float fdeltatime) 
	{
		// Warrior gold countdown, with the same steps on Free_Gold_DelayTime.
		if(m_Finish_ItemGoldWaitingTime == false )
		{
			ftItemGold_RewardNextTime += fdeltatime;
			
			if(ftItemGold_RewardNextTime >= 1f)
			{
				ftItemGold_RewardNextTime 						= 0f;
				m_iITEM_GOLD_NextRewardTime		= TPlayerPrefs.GetInt("Free_Gold_DelayTime",0);
				m_iITEM_GOLD_NextRewardTime--;
				
				if(	m_iITEM_GOLD_NextRewardTime	> 0	)
				{
					TPlayerPrefs.SetInt("Free_Gold_DelayTime",m_iITEM_GOLD_NextRewardTime );
					m_Finish_ItemGoldWaitingTime 		= false;		
				}
				else
				{
					TPlayerPrefs.SetInt("Free_Gold_DelayTime",0 );
					m_Finish_ItemGoldWaitingTime 		= true;
					DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GOLD_REWARD );
				}
			}
			return m_iITEM_GOLD_NextRewardTime;
		}
		
		return m_iITEM_GOLD_NextRewardTime;
	}

	// 아이템 무료 구매 녹색석 보상시간 설정
	public static void SetRewardItemStoneTime()
	{
		// Reloads the stone countdowns from storage and clears their flags, as
		// SetRewardItemGoldTime does for gold.
		ftItemStone_RewardNextTime = 0f;
		m_Finish_ItemStoneWaitingTime = false;
		m_iITEM_STONE_NextRewardTime = TPlayerPrefs.GetInt("Free_Stone_DelayTime",0);

		ftItemStone_RewardNextTime_arch = 0f;
		m_Finish_ItemStoneWaitingTime_arch = false;
		m_iITEM_STONE_NextRewardTime_arch = TPlayerPrefs.GetInt("Free_Stone_DelayTime_arch",0);
	}

	//아이템샵 무료구매 녹색석보상창 OnOff 타임 전사
	public static int OnItemShop_STONETIME( float fdeltatime) 
	{
		// Warrior stone countdown on Free_Stone_DelayTime; it posts the green stone reward
		// notification when it reaches zero.
		if(m_Finish_ItemStoneWaitingTime == false )
		{
			ftItemStone_RewardNextTime += fdeltatime;
			
			if(ftItemStone_RewardNextTime >= 1f)
			{
				ftItemStone_RewardNextTime 						= 0f;
				m_iITEM_STONE_NextRewardTime		= TPlayerPrefs.GetInt("Free_Stone_DelayTime",0);
				m_iITEM_STONE_NextRewardTime--;
				
				if(	m_iITEM_STONE_NextRewardTime	> 0	)
				{
					TPlayerPrefs.SetInt("Free_Stone_DelayTime",m_iITEM_STONE_NextRewardTime );
					m_Finish_ItemStoneWaitingTime 		= false;		
				}
				else
				{
					TPlayerPrefs.SetInt("Free_Stone_DelayTime",0 );
					m_Finish_ItemStoneWaitingTime 		= true;
					DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GREEN_STON_REWARD );
				}
			}
			return m_iITEM_STONE_NextRewardTime;
		}
		
		return m_iITEM_STONE_NextRewardTime;
	}

	//아이템샵 무료구매 녹색석보상창 OnOff 타임 archer
	public static int OnItemShop_STONETIME_FemaleArcher( float fdeltatime) 
	{
		// Non-warrior stone countdown on Free_Stone_DelayTime_arch, one key shared by every
		// non-warrior index.
		if(m_Finish_ItemStoneWaitingTime_arch == false )
		{
			ftItemStone_RewardNextTime_arch += fdeltatime;
			
			if(ftItemStone_RewardNextTime_arch >= 1f)
			{
				ftItemStone_RewardNextTime_arch 						= 0f;
				m_iITEM_STONE_NextRewardTime_arch		= TPlayerPrefs.GetInt("Free_Stone_DelayTime_arch",0);
				m_iITEM_STONE_NextRewardTime_arch--;
				
				if(	m_iITEM_STONE_NextRewardTime_arch	> 0	)
				{
					TPlayerPrefs.SetInt("Free_Stone_DelayTime_arch",m_iITEM_STONE_NextRewardTime_arch );
					m_Finish_ItemStoneWaitingTime_arch 		= false;		
				}
				else
				{
					TPlayerPrefs.SetInt("Free_Stone_DelayTime_arch",0 );
					m_Finish_ItemStoneWaitingTime_arch 		= true;
					DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GREEN_STON_REWARD );
				}
			}
			return m_iITEM_STONE_NextRewardTime_arch;
		}
		
		return m_iITEM_STONE_NextRewardTime_arch;
	}
	// 아이템 무료 구매 Gem 보상시간 설정
	public static void SetRewardItemGemTime()
	{
		// Reloads the gem countdowns from storage and clears both finish flags so the per-second
		// ticks resume.
		ftItemGem_RewardNextTime = 0f;
		m_Finish_ItemGemWaitingTime = false;
		m_iITEM_GEM_NextRewardTime = TPlayerPrefs.GetInt("Free_Gem_DelayTime",0);

		ftItemGem_RewardNextTime_arch = 0f;
		m_Finish_ItemGemWaitingTime_arch = false;
		m_iITEM_GEM_NextRewardTime_arch = TPlayerPrefs.GetInt("Free_Gem_DelayTime",0);
	}
	//아이템샵 무료구매 Gem 보상창 OnOff 타임 전사
	public static int OnItemShop_GEMTIME( float fdeltatime) 
	{
		// Warrior gem countdown on Free_Gem_DelayTime.
		if(m_Finish_ItemGemWaitingTime == false )
		{
			ftItemGem_RewardNextTime += fdeltatime;
			
			if(ftItemGem_RewardNextTime >= 1f)
			{
				ftItemGem_RewardNextTime 						= 0f;
				m_iITEM_GEM_NextRewardTime		= TPlayerPrefs.GetInt("Free_Gem_DelayTime",0);
				m_iITEM_GEM_NextRewardTime--;
				
				if(	m_iITEM_GEM_NextRewardTime	> 0	)
				{
					TPlayerPrefs.SetInt("Free_Gem_DelayTime",m_iITEM_GEM_NextRewardTime );
					m_Finish_ItemGemWaitingTime 		= false;		
				}
				else
				{
					TPlayerPrefs.SetInt("Free_Gem_DelayTime",0 );
					m_Finish_ItemGemWaitingTime 		= true;
					DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GEM_REWARD );
				}
			}
			return m_iITEM_GEM_NextRewardTime;
		}
		
		return m_iITEM_GEM_NextRewardTime;
	}
	//아이템샵 무료구매 Gem 보상창 OnOff 타임 아쳐
	public static int OnItemShop_GEMTIME_FemaleArcher( float fdeltatime) 
	{
		// Non-warrior gem countdown on Free_gem_dtime_<player index>.
		if(m_Finish_ItemGemWaitingTime_arch == false )
		{
			ftItemGem_RewardNextTime_arch += fdeltatime;
			
			if(ftItemGem_RewardNextTime_arch >= 1f)
			{
				ftItemGem_RewardNextTime_arch 						= 0f;
				m_iITEM_GEM_NextRewardTime_arch		= TPlayerPrefs.GetInt("Free_gem_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				m_iITEM_GEM_NextRewardTime_arch--;
				
				if(	m_iITEM_GEM_NextRewardTime_arch	> 0	)
				{
					TPlayerPrefs.SetInt("Free_gem_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,m_iITEM_GEM_NextRewardTime_arch );
					m_Finish_ItemGemWaitingTime_arch 		= false;		
				}
				else
				{
					TPlayerPrefs.SetInt("Free_gem_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0 );
					m_Finish_ItemGemWaitingTime_arch 		= true;
					DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GEM_REWARD );
				}
			}
			return m_iITEM_GEM_NextRewardTime_arch;
		}
		
		return m_iITEM_GEM_NextRewardTime_arch;
	}
	// 아이템 무료 구매 Key 보상시간 설정
	public static void SetRewardItemKeyTime()
	{
		// Reloads the key reward countdowns from storage and clears both finish flags.
		ftItemKey_RewardNextTime = 0f;
		m_Finish_ItemKeyWaitingTime = false;
		m_iITEM_KEY_NextRewardTime = TPlayerPrefs.GetInt("Free_Key_DelayTime",0);

		ftItemKey_RewardNextTime_arch = 0f;
		m_Finish_ItemKeyWaitingTime_arch = false;
		m_iITEM_KEY_NextRewardTime_arch = TPlayerPrefs.GetInt("Free_Key_DelayTime",0);
	}
	//아이템샵 무료구매 Key 보상창 OnOff 타임 전사
	public static int OnItemShop_KEYTIME( float fdeltatime) 
	{
		// Counts down the free key reward in the shop, not the entry key refill that OnUpdateTimer
		// handles.
		if(m_Finish_ItemKeyWaitingTime == false )
		{
			ftItemKey_RewardNextTime += fdeltatime;
			
			if(ftItemKey_RewardNextTime >= 1f)
			{
				ftItemKey_RewardNextTime 						= 0f;
				m_iITEM_KEY_NextRewardTime		= TPlayerPrefs.GetInt("Free_Key_DelayTime",0);
				m_iITEM_KEY_NextRewardTime--;
				
				if(	m_iITEM_KEY_NextRewardTime	> 0	)
				{
					TPlayerPrefs.SetInt("Free_Key_DelayTime",m_iITEM_KEY_NextRewardTime );
					m_Finish_ItemKeyWaitingTime 		= false;		
				}
				else
				{
					TPlayerPrefs.SetInt("Free_Key_DelayTime",0 );
					m_Finish_ItemKeyWaitingTime 		= true;
					DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_KEY_REWARD );
				}
			}
			return m_iITEM_KEY_NextRewardTime;
		}
		
		return m_iITEM_KEY_NextRewardTime;
	}

	//아이템샵 무료구매 Key 보상창 OnOff 타임 아쳐
	public static int OnItemShop_KEYTIME_FemaleArcher( float fdeltatime) 
	{
		// Non-warrior key reward countdown on Free_key_dtime_<player index>.
		if(m_Finish_ItemKeyWaitingTime_arch == false )
		{
			ftItemKey_RewardNextTime_arch += fdeltatime;
			
			if(ftItemKey_RewardNextTime_arch >= 1f)
			{
				ftItemKey_RewardNextTime_arch 						= 0f;
				m_iITEM_KEY_NextRewardTime_arch		= TPlayerPrefs.GetInt("Free_key_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				m_iITEM_KEY_NextRewardTime_arch--;
				
				if(	m_iITEM_KEY_NextRewardTime_arch	> 0	)
				{
					TPlayerPrefs.SetInt("Free_key_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,m_iITEM_KEY_NextRewardTime_arch );
					m_Finish_ItemKeyWaitingTime_arch 		= false;		
				}
				else
				{
					TPlayerPrefs.SetInt("Free_key_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0 );
					m_Finish_ItemKeyWaitingTime_arch 		= true;
					DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_KEY_REWARD );
				}
			}
			return m_iITEM_KEY_NextRewardTime_arch;
		}
		
		return m_iITEM_KEY_NextRewardTime_arch;
	}


	/// <summary>
	/// Per-frame driver. All ten raid and shop countdowns get the frame time on every call,
	/// whichever character is active. It returns the active character's done flag: the non-warrior
	/// flag for FEMALE_ARCHER and the warrior flag for every other index.
	/// </summary>
	public static bool OnUpdateTimer()
	{
		float fDelta = Time.deltaTime;
		ftTime += fDelta;
		//무료구매 아이템 보상창 열림 타임
		OnItemShop_KEYTIME(fDelta);
		OnItemShop_GEMTIME(fDelta);
		OnItemShop_GOLDTIME(fDelta);
		OnItemShop_STONETIME(fDelta);
		//보스레이드 타임
		OnBossRaidLimitTime(fDelta);
		//아이템샵 타임 아쳐
		OnItemShop_GOLDTIME_FemaleArher( fDelta);
		OnBossRaidLimitTime_FemaleArcher( fDelta);
		OnItemShop_STONETIME_FemaleArcher(fDelta);
		OnItemShop_GEMTIME_FemaleArcher(fDelta);
		OnItemShop_KEYTIME_FemaleArcher(fDelta);

		// Mission timers and key refill advance at most one step per call, so a frame longer than
		// a second still counts as a single second here.
		if(ftTime >= 1f)
		{
			// Day, week and month timers are stored as floats and lose one second per step. At
			// zero or below the stored value is not written; the matching DHMissionManager setter
			// is called instead.
			float	dm_time	= TPlayerPrefs.GetFloat("dm_time",0f);
			float	wm_time = TPlayerPrefs.GetFloat("wm_time",0f);
			float	mm_time = TPlayerPrefs.GetFloat("mm_time",0f);
			
			dm_time--;
			wm_time--;
			mm_time--;
			
			if(dm_time	> 0)
			{
				TPlayerPrefs.SetFloat("dm_time",dm_time);
			}
			else
			{
				// A day rollover also zeroes ms_all_1_<player index> for the active character
				// before DHMissionManager.SetDayMissionTime is called.
				int iPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
				int j = 1;
				TPlayerPrefs.SetInt("ms_all_"+j+"_"+iPlayerIndex, 0);
				Debug.Log("C");
				DHMissionManager.SetDayMissionTime();
			}
			if(wm_time	>	0	)
			{
				TPlayerPrefs.SetFloat("wm_time",wm_time);
			}
			else
			{
				DHMissionManager.SetWeekMissionTime();
			}
			if(mm_time	>	0	)
			{
				TPlayerPrefs.SetFloat("mm_time",mm_time);
			}
			else
			{
				DHMissionManager.SetMonthMissionTime();
			}

			
			ftTime = 0f;
			// For the warrior, a full key count means refill is idle and nothing below runs this
			// second.
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				if(m_bDone == true)
					return m_bDone;
			}
			
			// Runs for every character, not only the warrior, so the warrior countdown keeps
			// stepping while another character is active as long as m_bDone is false. A key comes
			// when the value drops below zero: starting from 600, that happens on the 601st step.
			iCurrentTimer--;
			if(m_bDone == false && iCurrentTimer <	0)
			{
				// Below the cap, one key is added and saved, the UI flag is raised and
				// APPLICATION__PUASE_FALSE is posted. The count is then re-read to pick the state:
				// at 20, refill halts with the timer parked at 600; otherwise a new 600-second
				// round starts. Example: 19 becomes 20 and m_bDone turns true.
				int iEnterKey	= TPlayerPrefs.GetInt("enterkey",0);				
				if( iEnterKey < MAX_COUNT_20 )
				{
					iEnterKey++;
					TPlayerPrefs.SetInt("enterkey", iEnterKey);
					iEnterKey	= TPlayerPrefs.GetInt("enterkey",0);
					Debug.Log("enterkey>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+iEnterKey);
					m_bUpdateTime = true;
					DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.APPLICATION__PUASE_FALSE );
				}
				iEnterKey	= TPlayerPrefs.GetInt("enterkey",0);
				if( iEnterKey >= MAX_COUNT_20 )
				{
					m_bDone = true;
					iCurrentTimer = DEFAULT_SECOND;
				}
				else
				{
					iCurrentTimer = DEFAULT_SECOND;
					m_bDone = false;
				}
				if( iEnterKey > MAX_COUNT_20 )
				{
					iEnterKey = MAX_COUNT_20;
				}
			}
			if(DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
			{
			// Decrements every second while a non-warrior character is active, even while
			// m_bDone_arch is true; GetCurrentSecond_Archer clamps the value on read.
			iCurrentTimer_arch--;
			if(m_bDone_arch == false && iCurrentTimer_arch <	0)
			{
				// The per-character key count, keyed by player index, is refilled for the other
				// characters on their own countdown and decides their done flag and timer.
				int player = TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				if( player < MAX_COUNT_20 )
				{
					player++;
					TPlayerPrefs.SetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, player);
					player	= TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
					Debug.Log("enterkey>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+player);
					m_bUpdateTime = true;
					DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.APPLICATION__PUASE_FALSE );
				}
				player	= TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				if( player >= MAX_COUNT_20 )
				{
					m_bDone_arch = true;
					iCurrentTimer_arch = DEFAULT_SECOND;
				}
				else
				{
					iCurrentTimer_arch = DEFAULT_SECOND;
					m_bDone_arch = false;
				}
				if( player > MAX_COUNT_20 )
				{
					player = MAX_COUNT_20;
				}
			}
			}
		}
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
			return m_bDone_arch;
		return m_bDone;
	}
	public static void EndofTimer()
	{
	}
	/// <summary>
	/// Spends one entry key for the active character, or returns false with nothing changed when
	/// the count is 0 or below. FEMALE_ARCHER uses enterkey_&lt;player index&gt; and every other
	/// index uses enterkey. On success OnStartTimer restarts the refill at a full 600 seconds,
	/// dropping time already counted toward the next key, and clears the done flag so refill
	/// resumes.
	/// </summary>
	public static bool	OnUseOn()
	{
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			int player = TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			if( player <= 0 )
				return false;
			
			player--;
			
			TPlayerPrefs.SetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, player);
			OnStartTimer();
		}
		else
		{
			int iEnterKey	= TPlayerPrefs.GetInt("enterkey",0);
		
			if( iEnterKey <= 0 )
				return false;
		
			iEnterKey--;

			TPlayerPrefs.SetInt("enterkey", iEnterKey);

			OnStartTimer();
		}
		return true;
	}

	//일시정지
	public static void	OnPauseTimer( bool InbPuase)
	{
		// Pausing stamps the moment as whole seconds since a fixed local reference time, along
		// with the remaining key countdown, and halts the active character's refill. Both branches
		// write PauseTime as well as PauseTime_<player index>, so the shared stamp holds the
		// latest pause of any character.
		if(InbPuase == true)
		{
			DateTime time		=	DateTime.Now.ToLocalTime();
			TimeSpan span		=	(time - new DateTime (2015, 1, 1, 0, 0, 0, 0 ).ToLocalTime());
			int		iPauseTime	=	(int)span.TotalSeconds;
			//워리어 
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				// The done flag stops OnUpdateTimer from adding warrior keys while paused;
				// OnPauseTimer(false) recomputes it.
				m_bDone		= true;
				int		iKeyTime = iCurrentTimer;
				TPlayerPrefs.SetInt("PauseTime"				,iPauseTime );
				TPlayerPrefs.SetInt("Keytime"				,iKeyTime );
				TPlayerPrefs.SetInt("PauseTime_" + (int)DHGlobal.g_CurrentPlayerIndex, iPauseTime);
			}//아쳐
			else
			{
				m_bDone_arch = true;
				int		iKeyTime = iCurrentTimer_arch;
				TPlayerPrefs.SetInt("PauseTime_" + (int)DHGlobal.g_CurrentPlayerIndex, iPauseTime);
				TPlayerPrefs.SetInt("Keytime_" +(int)DHGlobal.g_CurrentPlayerIndex	, iKeyTime );
				TPlayerPrefs.SetInt("PauseTime", iPauseTime);
			}
		}
		else
		{
			// Resuming turns the time since the stamps into elapsed seconds and applies them to
			// every stored countdown.
			DateTime time			=	DateTime.Now.ToLocalTime();
			TimeSpan span			=	(time - new DateTime (2015, 1, 1, 0, 0, 0, 0 ).ToLocalTime());
			int		nowSelTime		=	(int)span.TotalSeconds;
			int		bosspauseTime	= TPlayerPrefs.GetInt("PauseTime",0);
			//워리어는 예전에 사용하던 것이라 수정 불가능[워리어 =  0]
			int		enterpauseTime	= TPlayerPrefs.GetInt("PauseTime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			// A missing or zero stamp is replaced with now, which makes the elapsed time 0 rather
			// than the whole span since the reference time.
			if(bosspauseTime <= 0)
			{
				TPlayerPrefs.SetInt("PauseTime"				,nowSelTime );
				bosspauseTime = TPlayerPrefs.GetInt("PauseTime",0);
			}
			
			if(enterpauseTime <= 0)
			{
				TPlayerPrefs.SetInt("PauseTime_" + (int)DHGlobal.g_CurrentPlayerIndex	,nowSelTime );
				enterpauseTime = TPlayerPrefs.GetInt("PauseTime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			}
			// dtime, measured from the shared stamp, is taken off every warrior countdown and the
			// warrior key refill. dtime_arch, from the per-index stamp, is taken off the
			// non-warrior ones. Either can be negative when the clock reads earlier than the
			// stamp, and then the countdowns grow.
			int dtime			= nowSelTime - bosspauseTime;
			int dtime_arch		= nowSelTime - enterpauseTime;

			// Each block below subtracts the elapsed seconds; at zero or below it stores 0 and
			// sets the finish flag, and the item blocks also post their shop notification. That
			// post repeats on every resume while a countdown is already 0 and the elapsed time is
			// not negative.
			int bossraid_time = TPlayerPrefs.GetInt("BossRaidLimitTime",0);
			bossraid_time-=dtime;
			if(bossraid_time 	> 0	)
			{
				TPlayerPrefs.SetInt("BossRaidLimitTime",bossraid_time );
				m_Finish_BossRaidWaitingTime 		= false;		
			}
			else
			{
				TPlayerPrefs.SetInt("BossRaidLimitTime",0 );
				m_Finish_BossRaidWaitingTime 		= true;
			}

			//archer 보스레이드 대기 시간
			int bossraid_time_a = TPlayerPrefs.GetInt("bossraid_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			bossraid_time_a-=dtime_arch;
			if(bossraid_time_a 	> 0	)
			{
				TPlayerPrefs.SetInt("bossraid_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,bossraid_time_a );
				m_Finish_BossRaidWaitingTime_arch 		= false;		
			}
			else
			{
				TPlayerPrefs.SetInt("bossraid_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0 );
				m_Finish_BossRaidWaitingTime_arch 		= true;
			}

			//전사골드 
			int Free_GoldTime = TPlayerPrefs.GetInt("Free_Gold_DelayTime", 0);
			Free_GoldTime-=dtime;
			if(Free_GoldTime > 0)
			{
				TPlayerPrefs.SetInt("Free_Gold_DelayTime", Free_GoldTime);
				m_Finish_ItemGoldWaitingTime = false;
			}
			else
			{
				TPlayerPrefs.SetInt("Free_Gold_DelayTime",0);
				DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GOLD_REWARD );
				m_Finish_ItemGoldWaitingTime = true;
			}
			//arcehr 골드
			int Free_GoldTime_ch =  TPlayerPrefs.GetInt("Free_gold_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			Free_GoldTime_ch-=dtime_arch;
			if(Free_GoldTime_ch > 0)
			{
				TPlayerPrefs.SetInt("Free_gold_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex, Free_GoldTime_ch);
				m_Finish_ItemGoldWaitingTime_arch = false;
			}
			else
			{
				TPlayerPrefs.SetInt("Free_gold_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GOLD_REWARD );
				m_Finish_ItemGoldWaitingTime_arch = true;
			}
			//전사젬 
			int Free_GemTime =  TPlayerPrefs.GetInt("Free_Gem_DelayTime",0) ;
			Free_GemTime-=dtime;
			if(Free_GemTime > 0)
			{
				TPlayerPrefs.SetInt("Free_Gem_DelayTime", Free_GemTime);
				m_Finish_ItemGemWaitingTime = false;
			}
			else
			{
				TPlayerPrefs.SetInt("Free_Gem_DelayTime",0);
				DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GEM_REWARD );
				m_Finish_ItemGemWaitingTime = true;
			}
			//archer 젬 
			int Free_GemTime_a =  TPlayerPrefs.GetInt("Free_gem_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			Free_GemTime_a-=dtime_arch;
			if(Free_GemTime_a > 0)
			{
				TPlayerPrefs.SetInt("Free_gem_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex, Free_GemTime_a);
				m_Finish_ItemGemWaitingTime_arch = false;
			}
			else
			{
				TPlayerPrefs.SetInt("Free_gem_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GEM_REWARD );
				m_Finish_ItemGemWaitingTime_arch = true;
			}
			//전사키 
			int Free_KeyTime =	TPlayerPrefs.GetInt("Free_Key_DelayTime",0);
			Free_KeyTime-=dtime;
			if(Free_KeyTime > 0)
			{
				TPlayerPrefs.SetInt("Free_Key_DelayTime", Free_KeyTime);
				m_Finish_ItemKeyWaitingTime = false;
			}
			else
			{
				TPlayerPrefs.SetInt("Free_Key_DelayTime",0);
				DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_KEY_REWARD );
				m_Finish_ItemKeyWaitingTime = true;
			}
			//archer 키 
			int Free_KeyTime_a =	TPlayerPrefs.GetInt("Free_key_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			Free_KeyTime_a-=dtime_arch;
			if(Free_KeyTime_a > 0)
			{
				TPlayerPrefs.SetInt("Free_key_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex, Free_KeyTime_a);
				m_Finish_ItemKeyWaitingTime_arch = false;
			}
			else
			{
				TPlayerPrefs.SetInt("Free_key_dtime_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_KEY_REWARD );
				m_Finish_ItemKeyWaitingTime_arch = true;
			}
			
			//전사녹색석 첫패스
			int Free_Stone_Time =	TPlayerPrefs.GetInt("Free_Stone_DelayTime",0);
			Free_Stone_Time-=dtime;
			if(Free_Stone_Time > 0)
			{
				TPlayerPrefs.SetInt("Free_Stone_DelayTime", Free_Stone_Time);
				m_Finish_ItemStoneWaitingTime = false;
			}
			else
			{
				TPlayerPrefs.SetInt("Free_Stone_DelayTime",0);
				DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GREEN_STON_REWARD );
				m_Finish_ItemStoneWaitingTime = true;
			}
			//archer 녹색석 
			int Free_Stone_Time_a =	TPlayerPrefs.GetInt("Free_Stone_DelayTime_arch",0);
			Free_Stone_Time_a-=dtime_arch;
			if(Free_Stone_Time_a > 0)
			{
				TPlayerPrefs.SetInt("Free_Stone_DelayTime_arch", Free_Stone_Time_a);
				m_Finish_ItemStoneWaitingTime_arch = false;
			}
			else
			{
				TPlayerPrefs.SetInt("Free_Stone_DelayTime_arch",0);
				DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.ADS_ITEMSHOP_GREEN_STON_REWARD );
				m_Finish_ItemStoneWaitingTime_arch = true;
			}
			//k 오리지널 던전 completed
			int iEnterKey	= TPlayerPrefs.GetInt("enterkey",0);
			if( iEnterKey < MAX_COUNT_20 )
			{				
				m_bDone = false;

				int keytime = TPlayerPrefs.GetInt("Keytime",0);
				//일시정지 시간이 남은 키사용 시간보다 작을때 
				if(keytime >= dtime)
					iCurrentTimer = keytime-dtime;
				else if(keytime < dtime)
				{
					
					//일시정지 시간
					int resetime = dtime - keytime;
					//몇분 
					int min = resetime /60;
					//자투리 
					int iReleasesec = resetime %60;
					// Otherwise the countdown ran out during the pause. resetime is the overrun
					// past that point, split into minutes and leftover seconds. Each full ten
					// minutes of overrun earns one more key, and the remainder counts as time
					// already spent on the next key.
					int InputTimer = 0;
					
					//몇분/ 10 > 0 10분 +)
					int key5s = min /10;
					iEnterKey	= TPlayerPrefs.GetInt("enterkey",0);
					if(key5s > 0)
					{
						// Example: Keytime 100, dtime 1500. The overrun is 1400 s, or 23 min 20 s,
						// so 2 + 1 = 3 keys are added, capped at 20, and the countdown becomes 600
						// - (3*60 + 20) = 400.
						InputTimer = key5s + 1;
						///10분자투리 
						int key5sleese	= min%10;
						if( iEnterKey < MAX_COUNT_20 )
						{
							iEnterKey += InputTimer;
							if(iEnterKey >= MAX_COUNT_20)
								iEnterKey	= MAX_COUNT_20;
							TPlayerPrefs.SetInt("enterkey", iEnterKey);
						}
						//일시정지- 일시정지 10분+(10분자투리*60 + 초(시간 체크면 필요)
						int nowspando_Enterkeytime = (key5sleese*60) + iReleasesec;
						iCurrentTimer = DEFAULT_SECOND - nowspando_Enterkeytime;
						
						//3. 키 생성시간은 10분부터 시작
					}
					else
					{
						// Under ten minutes of overrun earns only the key the expired countdown
						// owed. Example: Keytime 50, dtime 350 gives an overrun of 300 s, or 5 min
						// 0 s, so one key is added and the countdown is 600 - 300 = 300. The count
						// was below 20, so one more cannot pass the cap.
						InputTimer = 1;
						if( iEnterKey < MAX_COUNT_20 )
						{
							iEnterKey += InputTimer;
							TPlayerPrefs.SetInt("enterkey", iEnterKey);
						}
						int key5sleese	= min%10;
						int nowspando_Enterkeytime = (key5sleese*60) + iReleasesec;
						iCurrentTimer = DEFAULT_SECOND - nowspando_Enterkeytime;
						iEnterKey	=	TPlayerPrefs.GetInt("enterkey",0);
						//2. 키 1개씩 회복 up
						
					}
					
					// The count is re-read after the grant. A full count parks the countdown at
					// 600 and halts refill; otherwise the remainder formula is applied again.
					iEnterKey	= TPlayerPrefs.GetInt("enterkey",0);
					if( iEnterKey >= MAX_COUNT_20 )
					{
						iEnterKey	= MAX_COUNT_20;
						iCurrentTimer = DEFAULT_SECOND;
						InputTimer = 0;
						m_bDone = true;
					}
					else if( iEnterKey < MAX_COUNT_20 )
					{
						m_bDone = false;
						
						int key5sleese	= min%10;
						int nowspando_Enterkeytime = (key5sleese*60) + iReleasesec;
						iCurrentTimer = DEFAULT_SECOND - nowspando_Enterkeytime;
					}	
					//현재 시간 다시 검사				
					time = DateTime.Now.ToLocalTime();
					span = (time - new DateTime (2015, 1, 1, 0, 0, 0, 0 ).ToLocalTime());
					nowSelTime = (int)span.TotalSeconds;

					
					//일시정지 시간 새로 저장
					TPlayerPrefs.SetInt("PauseTime", nowSelTime);
					TPlayerPrefs.SetInt("Keytime", iCurrentTimer);
				}

				// Both outcomes refresh the UI, and the last re-read sets m_bDone if the count
				// reached 20.
				m_bUpdateTime = true;
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.APPLICATION__PUASE_FALSE );
				
				iEnterKey	= TPlayerPrefs.GetInt("enterkey",0);
				if( iEnterKey >= MAX_COUNT_20 )
				{
					m_bDone = true;
				}
			}
			else
			{
				// At 20 or more keys nothing is recomputed and the warrior refill stays halted.
				m_bDone = true;				
			}


			// Same catch-up for the active character's non-warrior keys, using enterkey_<index>,
			// Keytime_<index> and dtime_arch; it runs even while the warrior is active, with the
			// same worked numbers as above.
			int iEnterKey_arch	= TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			if( iEnterKey_arch < MAX_COUNT_20 )
			{				
				m_bDone_arch = false;
				//archer
				int keytime = TPlayerPrefs.GetInt("Keytime_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				//일시정지 시간이 남은 키사용 시간보다 작을때 
				if(keytime >= dtime_arch)
					iCurrentTimer_arch = keytime - dtime_arch;
				else if(keytime < dtime_arch)
				{
					
					//일시정지 시간
					int resetime = dtime_arch - keytime;
					//몇분 
					int min = resetime /60;
					//자투리 
					int iReleasesec = resetime %60;
					int InputTimer = 0;
					
					//몇분/ 10 > 0 10분 +)
					int key5s = min /10;
					iEnterKey_arch	= TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
					if(key5s > 0)
					{
						InputTimer = key5s + 1;
						///10분자투리 
						int key5sleese	= min%10;
						if( iEnterKey_arch < MAX_COUNT_20 )
						{
							iEnterKey_arch += InputTimer;
							if(iEnterKey_arch >= MAX_COUNT_20)
								iEnterKey_arch	= MAX_COUNT_20;
							TPlayerPrefs.SetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, iEnterKey_arch);
						}
						//일시정지- 일시정지 10분+(10분자투리*60 + 초(시간 체크면 필요)
						int nowspando_Enterkeytime = (key5sleese*60) + iReleasesec;
						iCurrentTimer_arch = DEFAULT_SECOND - nowspando_Enterkeytime;
						
						//3. 키 생성시간은 10분부터 시작
					}
					else
					{
						InputTimer = 1;
						if( iEnterKey_arch < MAX_COUNT_20 )
						{
							iEnterKey_arch += InputTimer;
							TPlayerPrefs.SetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, iEnterKey_arch);
						}
						int key5sleese	= min%10;
						int nowspando_Enterkeytime = (key5sleese*60) + iReleasesec;
						iCurrentTimer_arch = DEFAULT_SECOND - nowspando_Enterkeytime;
						iEnterKey_arch	=	TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
						//2. 키 1개씩 회복 up
						
					}
					//archer enterkey
					iEnterKey_arch	= TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
					if( iEnterKey_arch >= MAX_COUNT_20 )
					{
						iEnterKey_arch	= MAX_COUNT_20;
						iCurrentTimer_arch = DEFAULT_SECOND;
						InputTimer = 0;
						m_bDone_arch = true;
					}
					else if( iEnterKey_arch < MAX_COUNT_20 )
					{
						m_bDone_arch = false;
						
						int key5sleese_a	= min%10;
						int nowspando_Enterkeytime_a = (key5sleese_a*60) + iReleasesec;
						iCurrentTimer_arch = DEFAULT_SECOND - nowspando_Enterkeytime_a;
					}	
					//현재 시간 다시 검사				
					time = DateTime.Now.ToLocalTime();
					// Only the per-index stamp and Keytime_<player index> are rewritten here;
					// PauseTime is left to the warrior block.
					span = (time - new DateTime (2015, 1, 1, 0, 0, 0, 0 ).ToLocalTime());
					nowSelTime = (int)span.TotalSeconds;
					//archer
					
					//일시정지 시간 새로 저장
					TPlayerPrefs.SetInt("PauseTime_" + (int)DHGlobal.g_CurrentPlayerIndex, nowSelTime);
					//archer
					TPlayerPrefs.SetInt("Keytime_" + (int)DHGlobal.g_CurrentPlayerIndex, iCurrentTimer_arch);
				}
				
				//archer ui
				m_bUpdateTime_arch = true;
				// This path raises m_bUpdateTime_arch instead of m_bUpdateTime before posting the
				// same UI message.
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.APPLICATION__PUASE_FALSE );
				
				iEnterKey_arch	= TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex,0);//archer
				if( iEnterKey_arch >= MAX_COUNT_20 )//archer
				{
					m_bDone_arch = true;
				}
			}
			else
			{
				// With a full count, the non-warrior refill stays halted.
				m_bDone_arch = true;				
			}
		}
	}
}
