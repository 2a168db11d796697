/*
 * Fills a grid with one mission row for each mission index from 30 through 54. Each row shows the
 * saved progress against the goal from the mission table, a completion stamp, the mission text and
 * the first nonzero reward. OnSetUIGridList updates the player index that keys the saved progress,
 * then builds the rows in order. Each row is parented under m_grid, and the grid is told to
 * reposition after every addition.
 */
using UnityEngine;

public class DHAchieveMissionUIGrid2 : DHUIGridBase
{
	/// <summary>
	/// Used as the suffix of every progress key, so it must match the current player before rows
	/// are built.
	/// </summary>
	int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
	
	protected override void Sub_Initialize()
	{
		// Fetched only when still unset; OnShowLIstOfMission dereferences it for every row, so
		// this must run first.
		if(m_BWMissionLoadText==null){
			m_BWMissionLoadText		= m_objInventoryManager.GetComponent<BWMissionLoadText>();
		}

		switch(DHGlobal.g_CurrentPlayerIndex)
		{
		case PLAYER.WARRIOR:
			break;
		case PLAYER.FEMALE_ARCHER:
			break;
		}
	}

	public override void OnSetUIGridList()
	{				
		PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // Inclusive range giving 25 rows, indices 30 to 54, each used directly as a MissionTables
        // index.
        int start = 30;
        int max = 54;
        for (int i = start; i <= max; ++i) OnShowLIstOfMission(i);
		
		return;
	}
		
	public override void OnShowLIstOfMission(int index)
	{
		GameObject Item = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity);

		BWMissionItem mItem = Item.GetComponent<BWMissionItem>();		
		// A missing "ms_all_<index>_<player>" key counts as 0 progress. For example, 0 against
		// totalCount 5 shows "StampOff".
		if(TPlayerPrefs.GetInt("ms_all_"+index+"_"+PlayerIndex,0)>=DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount){
			mItem.m_sprStamp.spriteName	= "stamp_01";
		}
		else{
			mItem.m_sprStamp.spriteName = "StampOff";
		}
		
		int curCount;
		// The displayed numerator never exceeds totalCount; stored 7 with goal 5 shows (5/5).
		if(TPlayerPrefs.GetInt("ms_all_"+index+"_"+PlayerIndex,0)>=DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
		{
			curCount = DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;
		}
		else
		{
			curCount = TPlayerPrefs.GetInt("ms_all_"+index+"_"+PlayerIndex,0);			
		}
		// Only three languages have their own label, and every other language falls back to the
		// English "Reward(...)" text.
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE){
			mItem.m_uilabelReward.text	= "보상("+curCount+"/"+DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount+")";
		}
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN){
			mItem.m_uilabelReward.text	= "компенсация("+curCount+"/"+DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount+")";
		}
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE){
			mItem.m_uilabelReward.text	= "赔偿金("+curCount+"/"+DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount+")";
		}
		else{
			mItem.m_uilabelReward.text	= "Reward("+curCount+"/"+DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount+")";
		}
		mItem.m_uilabelMission.text	= m_BWMissionLoadText.GetList((eMISSION_NAME)index);

		if(DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold>0){
			mItem.m_sprRewardType.spriteName = DHPostOfficeUtil.GetSprName(ePostRewardType.GOLD);
			mItem.m_sprRewardType.color      = new Color(1,1,1,1);			
			mItem.m_uilabelRewardValue.text  = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold.ToString();
		}
		else if(DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem>0){
			mItem.m_sprRewardType.spriteName = "zem";
			mItem.m_sprRewardType.color      = new Color(1,1,1,1);			
			mItem.m_uilabelRewardValue.text  = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem.ToString();
		}
		else if(DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s>0){
			mItem.m_sprRewardType.spriteName = "button_weapon";
			mItem.m_sprRewardType.color      = new Color(1,0,1,1);			
			// NGUI color tags draw "S" in magenta and the rest in white; the icon is tinted
			// magenta to match.
			mItem.m_uilabelRewardValue.text  = "[FF00FF]S [ffffff]Class "+DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s.ToString();
		}
		else if(DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s>0){
			mItem.m_sprRewardType.spriteName = "iven";
			mItem.m_sprRewardType.color      = new Color(1,0,1,1);			
			mItem.m_uilabelRewardValue.text  = "[FF00FF]S [ffffff]Class "+DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s.ToString();
		}
		else if(DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster>0){
			mItem.m_sprRewardType.spriteName = "piece_stone";
			mItem.m_sprRewardType.color      = new Color(1,1,1,1);			
			mItem.m_uilabelRewardValue.text  = DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster.ToString();
		}		
		
		// The row adopts the grid's transform, and its local values are reset because reparenting
		// preserves the world transform.
		Item.transform.parent		= m_grid.transform;
		Item.transform.localScale	= Vector3.one;
		Item.transform.localPosition= Vector3.zero;
		Item.transform.localRotation= Quaternion.identity;
		Item.layer = m_grid.transform.parent.gameObject.layer;

		m_grid.repositionNow = true;		
		m_PanelDragger.ResetPosition();
		
	}
}
