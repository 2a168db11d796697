/*
 * Fills in the player's own row on the ranking screen once, in Start. Column titles and the level,
 * attack and defence captions come from the DHRankLoadText component on m_objManager. The helmet
 * atlas for the current player type is instantiated before sprite names are set on m_sprFace.
 * Saved stats are then read from TPlayerPrefs: the warrior reads fixed keys, while any other
 * player reads the same values under keys suffixed with its numeric player index. The level and
 * the country code use one key form for both player types.
 */
using UnityEngine;

public class DHMyWorld : MonoBehaviour {

	
	public	UILabel					m_uiTitleRank;
	public	UILabel					m_uiTitleName;
	public	UILabel					m_uiTitleMaxChapter;
	public	UILabel					m_uiTitieMaxSecond;
	public	UILabel					m_uiTitleAbility;
	public	UILabel					m_uiTitleDetail;
	
	public	UISprite				m_sprCountFlag;
	
	public	UILabel					m_uiMyPlayerName;
	
	public	UISprite				m_sprFace;
	public	UISprite				m_sprLevleColor;
	
	public	UILabel					m_uiLv;
	public	UILabel					m_uiChapter;
	public	UILabel					m_uiSpendTime;
	public	UILabel					m_uiAtk;
	public	UILabel					m_uiAtkValue;
	public	UILabel					m_uiDef;
	public	UILabel					m_uiDefValue;
	public	UnityEngine.GameObject	m_objManager;
	
	private	DHRankLoadText		m_DHRankLoadText;
	
	public UIAtlas                  m_uiAtlas;  ///< 현재 참조중인 아틀라스이다.
    /// <summary>
    /// Instantiates a new copy of the warrior helmet atlas prefab for WARRIOR, or the archer atlas
    /// for any other player value. It points m_sprFace at that copy so the helmet sprite names set
    /// later resolve against the matching atlas.
    /// </summary>
    private void LoadFaceServerAtlas(PLAYER InPLAYER)
    {
        // Warrior
        if (InPLAYER == PLAYER.WARRIOR) 
        {
            m_uiAtlas = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/Helmet_Server"))).GetComponent<UIAtlas>();
        }
        
        // Archer
        else
        {
            m_uiAtlas = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/Helmet_Server_Archer"))).GetComponent<UIAtlas>();
        }
        
        m_sprFace.atlas = m_uiAtlas;
    }
	// Use this for initialization
	void Start () 
	{
		// m_objManager must carry a DHRankLoadText component; every caption below reads its text
		// through it.
		m_DHRankLoadText	= m_objManager.GetComponent<DHRankLoadText>();
		
		m_uiTitleRank.text 			= m_DHRankLoadText.GetList(eRankList.Rank);
		m_uiTitleName.text 			= m_DHRankLoadText.GetList(eRankList.NAME);
		m_uiTitleMaxChapter.text 	= m_DHRankLoadText.GetList(eRankList.CHAPTER);
		m_uiTitieMaxSecond.text 	= m_DHRankLoadText.GetList(eRankList.SPEND_TIME);
		m_uiTitleAbility.text 		= m_DHRankLoadText.GetList(eRankList.ABILITY);
		m_uiTitleDetail.text 		= m_DHRankLoadText.GetList(eRankList.DETAIL);		
		// Runs before m_sprFace.spriteName is assigned, so the helmet name is looked up in the
		// atlas chosen here.
		LoadFaceServerAtlas( DHGlobal.g_CurrentPlayerIndex );	
		string sPlayerName		    = null;		
					
		if(DHGlobal.g_CurrentPlayerIndex ==  PLAYER.WARRIOR)
		{
			sPlayerName				= TPlayerPrefs.GetString("PlayerName",string.Empty);
			m_uiMyPlayerName.text	= sPlayerName;
		
			
			int		iHelmetIndex 	= TPlayerPrefs.GetInt("W_HM_Index",0);
			
			
			// A saved index of 0 or less still takes its grade colour from helmet 1.
			if(iHelmetIndex <= 0)
				iHelmetIndex 		= 1;
			
			eItemClass			tepprClass 		= eItemClass.C;			
		 	tepprClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmetIndex].strGrade);
			m_sprLevleColor.spriteName	= DHReInforce.GetSprClassName(tepprClass,false);
					
			// Reread so the face sprite uses the stored index: 0 shows the "NONE" sprite instead
			// of helmet 1.
			iHelmetIndex = TPlayerPrefs.GetInt("W_HM_Index",0);
			
			if(iHelmetIndex == 0)
				m_sprFace.spriteName = "NONE";
			else
				m_sprFace.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmetIndex].strUIName;
			
			int	iMaxchapter = TPlayerPrefs.GetInt("Reachchpter",0);
			
			
			// The saved value packs stage and sub-stage as tens and units: 23 gives 2 and 3, shown
			// as "2-3". A value of 5 gives stage 0, which is raised to 1 and shown as "1-5".
			int iMaxStage		= iMaxchapter / 10;
			int iCurStage 		= iMaxchapter % 10;
			
			if(iMaxStage <= 0)
				iMaxStage = 1;
		
				
			// The level comes from ObscuredPrefs under the index-suffixed key in both branches,
			// unlike the other stats in this branch.
			m_uiLv.text 		= m_DHRankLoadText.GetList(eRankList.LEVEL) +" "+ CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_"+(int) DHGlobal.g_CurrentPlayerIndex).ToString();
			m_uiChapter.text 	= m_DHRankLoadText.GetList(eRankList.CHAPTER) + "    " + iMaxStage.ToString() + "-" + iCurStage.ToString();
			
		
			int iBestSecond 	= TPlayerPrefs.GetInt("best_second",0);
			
			
			// For 125 seconds this gives 2 minutes and 5 seconds, shown as "02 : 05".
			int iMinute			= iBestSecond / 60;
			int iSecond			= iBestSecond % 60;
			
			
			
			m_uiSpendTime.text 	= iMinute.ToString("00") + " : " + iSecond.ToString("00");
			m_uiAtk.text 		= m_DHRankLoadText.GetList(eRankList.ATK);
			m_uiDef.text 		= m_DHRankLoadText.GetList(eRankList.DEF);
			
			
			m_uiAtkValue.text 	= TPlayerPrefs.GetFloat("W_TotalAtk",0.0f).ToString();			
			m_uiDefValue.text 	= TPlayerPrefs.GetFloat("W_TotalDef",0.0f).ToString();
			// The country code is stored under one unsuffixed key for every player, and the string
			// is used directly as the flag's sprite name.
			m_sprCountFlag.spriteName = TPlayerPrefs.GetString("countrycode",string.Empty);		
		}
		// 아쳐 먼쒸월드
		else
		{
			// Same steps as the warrior branch, with each stat key suffixed by the player's
			// numeric index.
			sPlayerName				= TPlayerPrefs.GetString("curPlayername_"+ (int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			m_uiMyPlayerName.text	= sPlayerName;
			
			
			int		iHelmetIndex 	= TPlayerPrefs.GetInt("hm_index_"+ (int)DHGlobal.g_CurrentPlayerIndex,0);
			
			
			if(iHelmetIndex <= 0)
				iHelmetIndex 		= 1;
			
			eItemClass			tepprClass 		= eItemClass.C;			
		 	tepprClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmetIndex].strGrade);
			m_sprLevleColor.spriteName	= DHReInforce.GetSprClassName(tepprClass,false);
					
			iHelmetIndex = TPlayerPrefs.GetInt("hm_index_"+ (int)DHGlobal.g_CurrentPlayerIndex,0);
			
			if(iHelmetIndex == 0)
				m_sprFace.spriteName = "NONE";
			else
				m_sprFace.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmetIndex].strUIName;
			
			int	iMaxchapter = TPlayerPrefs.GetInt("Reachchpter_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			
			
			int iMaxStage		= iMaxchapter / 10;
			int iCurStage 		= iMaxchapter % 10;
			
			if(iMaxStage <= 0)
				iMaxStage = 1;
		
				
			m_uiLv.text 		= m_DHRankLoadText.GetList(eRankList.LEVEL) + " "+ CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_"+(int) DHGlobal.g_CurrentPlayerIndex).ToString();
			m_uiChapter.text 	= m_DHRankLoadText.GetList(eRankList.CHAPTER) + "    "+ iMaxStage.ToString() + "-" + iCurStage.ToString();
			
		
			int iBestSecond 	= TPlayerPrefs.GetInt("best_second_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			
			
			int iMinute			= iBestSecond / 60;
			int iSecond			= iBestSecond % 60;
			
			
			
			m_uiSpendTime.text 	= iMinute.ToString("00") + " : " + iSecond.ToString("00");
			m_uiAtk.text 		= m_DHRankLoadText.GetList(eRankList.ATK);
			m_uiDef.text 		= m_DHRankLoadText.GetList(eRankList.DEF);
			
			
			m_uiAtkValue.text 	= TPlayerPrefs.GetFloat("total_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f).ToString();			
			m_uiDefValue.text 	= TPlayerPrefs.GetFloat("total_def_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f).ToString();
			m_sprCountFlag.spriteName = TPlayerPrefs.GetString("countrycode",string.Empty);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
