/*
 * Fills a scrollable NGUI grid with weekend mission rows for the current player. OnSetUIGridList
 * refreshes the player index and builds one row for each mission index from 5 to 8, four rows in
 * total. Each row is an Item_Mission prefab. Its stamp, progress text, mission name, reward icon
 * and reward value come from saved progress and the mission table, and the row is then parented
 * under m_grid. Sub_Initialize looks up BWMissionLoadText on m_objInventoryManager when that field
 * is still null.
 */
using UnityEngine;

/// <summary>
/// 개발팀 주말 이벤트 유아이
/// DHUIManager 상속받지 않게 보완
/// </summary>

public class DHWeekendMissionUIGrid : DHUIGridBase {

    /// <summary>
    /// Set when the object is constructed; OnSetUIGridList reads it again so the rows use the
    /// player selected at build time.
    /// </summary>
    int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

    protected override void Sub_Initialize()
    {
        // The lookup happens only when the field is empty; an already assigned component is kept.
        if (null == m_BWMissionLoadText)
            m_BWMissionLoadText = m_objInventoryManager.GetComponent<BWMissionLoadText>();

        switch (DHGlobal.g_CurrentPlayerIndex)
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
        int NO_MISSION = 5;
        // The bounds are inclusive, so indices 5, 6, 7 and 8 each produce one row.
        for (int i = NO_MISSION; i <= 8; i++)
        {
            OnShowLIstOfMission(i);
        }
    }


    public override void OnShowLIstOfMission(int index)
    {
        
        // Spawns at the origin; position, scale and layer are corrected after parenting at the
        // end.
        GameObject go = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity);
        BWMissionItem script = go.GetComponent<BWMissionItem>();

        //해당 완료 목표보상 텍스트에 반영할 부분
        if (TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {   //보상모두받음
            // The stamp lights once stored progress under the key ms_all_<index>_<player>, for
            // example ms_all_6_1, reaches the table's totalCount. A missing key reads as 0.
            script.m_sprStamp.spriteName = "stamp_01";
        }
        else
        {   //보상받을 맘
            script.m_sprStamp.spriteName = "StampOff";
        }

        int CompleteCount = 0;                                                                                                   //GUI상에 현재 목표보상에 따라 출력해줄 부분

        // Caps the displayed count at totalCount: with a totalCount of 5, a stored 7 shows 5/5 and
        // a stored 3 shows 3/5.
        if (TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            CompleteCount = DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;
        }
        else
        {
            CompleteCount = TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0);
        }

        // Only the label's prefix depends on language. Korean, Russian and Chinese have their own
        // words, and every other language falls back to English.
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)          //보상금액 텍스트를 현재이펙트 카운트 / 목표이펙트 로 출력 
        {
            script.m_uilabelReward.text = "보상" + "(" + CompleteCount + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN)
        {
            script.m_uilabelReward.text = "компенсация" + "(" + CompleteCount + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE)
        {
            script.m_uilabelReward.text = "赔偿金" + "(" + CompleteCount + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }
        else
        {
            script.m_uilabelReward.text = "Reward" + "(" + CompleteCount + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";            
        }

        //해당 완료 목표 텍스트에 반영할 부분
        script.m_uilabelMission.text = m_BWMissionLoadText.GetList((eMISSION_NAME)index);

        //보상금액 타입에 맞춰 Sprite :;spriteName 을 선언해줌 
        ////gold
        if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold > 0)
        {
            // The first reward field above zero wins, checked in the order gold, gem, S weapon, S
            // armor and crack stones. If all of them are zero, the prefab's sprite and value text
            // stay unchanged.
            script.m_sprRewardType.spriteName = "gold";
            script.m_sprRewardType.color = new Color(1, 1, 1, 1);
            script.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold.ToString();
        }
        else if(DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem > 0)
        {
            script.m_sprRewardType.spriteName = "zem";
            script.m_sprRewardType.color = new Color(1, 1, 1, 1);
            script.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s > 0)
        {
            script.m_sprRewardType.spriteName = "button_weapon";
            // Weapon and armor rewards tint the icon magenta. The value text uses NGUI colour tags
            // so that only the S is magenta, as in S Class 3.
            script.m_sprRewardType.color = new Color(1, 0, 1,1);
            script.m_uilabelRewardValue.text = "[FF00FF]"+"S "+"[ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s > 0)
        {
            script.m_sprRewardType.spriteName = "iven";
            script.m_sprRewardType.color = new Color(1, 0, 1, 1);
            script.m_uilabelRewardValue.text = "[FF00FF]" + "S " + "[ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster > 0)
        {
            script.m_sprRewardType.spriteName = "piece_stone";
            script.m_sprRewardType.color = new Color(1, 1, 1, 1);
            script.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster.ToString();
        }
        
        
        // Setting the parent keeps the world transform, so local scale, position and rotation are
        // reset afterward to fit the row into the grid.
        go.transform.parent = m_grid.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        // Copies the grid's layer so that the camera drawing the grid also draws this row.
        go.layer = go.transform.parent.gameObject.layer;
        // Asks UIGrid to lay out its children again on its next update, which places the new row;
        // m_PanelDragger.ResetPosition then runs once for each added row.
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }

}
