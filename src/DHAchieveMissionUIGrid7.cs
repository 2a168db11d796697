/*
 * Builds the mission rows for indices 126 through 139 in a scrolling grid. OnSetUIGridList
 * refreshes the character index and then calls OnShowLIstOfMission once per index. Each call
 * creates an Item_Mission row, compares saved progress with the row's totalCount to set the stamp
 * and progress label, and picks the reward icon from the table. It reads the mission text from
 * BWMissionLoadText, which Sub_Initialize provides, and attaches the row to m_grid.
 */
using DungeonDLL;
using UnityEngine;

public class DHAchieveMissionUIGrid7 : DHUIGridBase
{
    /// <summary>
    /// Character index embedded in the progress keys. It is reassigned at the start of
    /// OnSetUIGridList so that rows read the current character's progress.
    /// </summary>
    int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
    protected override void Sub_Initialize()
    {
        // Fetched from m_objInventoryManager only when not already assigned.
        if (m_BWMissionLoadText == null)
            m_BWMissionLoadText = this.m_objInventoryManager.GetComponent<BWMissionLoadText>();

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

        // Inclusive range of 14 indices. Each one is used as a MissionTables index and as an
        // eMISSION_NAME value, so both must cover 126 to 139.
        for (int i = 126; i <= 139; ++i)
        {
            OnShowLIstOfMission(i);
        }
    }

    public override void OnShowLIstOfMission(int index)
    {
        // A fresh row object is created for each index.
        var post_article1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity);
        BWMissionItem Achieve_level = post_article1.GetComponent<BWMissionItem>();


        // Saved progress is keyed ms_all_<index>_<player> and defaults to 0. Meeting or passing
        // totalCount shows stamp_01. For example, with totalCount 3, a stored 3 gives stamp_01 and
        // a stored 1 gives StampOff.
        if (TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            Achieve_level.m_sprStamp.spriteName = "stamp_01";
        }
        else
        {
            Achieve_level.m_sprStamp.spriteName = "StampOff";
        }

        int _ownCount = 0;
        // The displayed count never exceeds totalCount, so a stored 9 against 3 shows 3/3, and a
        // stored 1 shows 1/3.
        if (TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            _ownCount = (int)DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;
        }
        else
        {
            _ownCount = TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0);
        }

        // HANGLE, RUSIAN and CHINESE each get their own reward word. Any other language uses
        // English.
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
        {
            Achieve_level.m_uilabelReward.text = "보상(" + _ownCount + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN)
        {
            Achieve_level.m_uilabelReward.text = "компенсация" + "(" + _ownCount + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE)
        {
            Achieve_level.m_uilabelReward.text = "赔偿金" + "(" + _ownCount + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }
        else
        {
            Achieve_level.m_uilabelReward.text = "Reward" + "(" + _ownCount + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }

        // The description text is keyed by the same index cast to eMISSION_NAME.
        Achieve_level.m_uilabelMission.text = m_BWMissionLoadText.GetList((eMISSION_NAME)index);


        // Only the first positive field in the order gold, gem, S weapon, S armour, crack of
        // monster sets the icon and value. With no positive field, the prefab defaults remain.
        if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold > 0)
        {
            Achieve_level.m_sprRewardType.spriteName = DHPostOfficeUtil.GetSprName(ePostRewardType.GOLD);
            Achieve_level.m_sprRewardType.color = new Color(1, 1, 1, 1);
            Achieve_level.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem > 0)
        {
            Achieve_level.m_sprRewardType.spriteName = "zem";
            Achieve_level.m_sprRewardType.color = new Color(1, 1, 1, 1);
            Achieve_level.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s > 0)
        {
            Achieve_level.m_sprRewardType.spriteName = "button_weapon";
            Achieve_level.m_sprRewardType.color = new Color(1, 0, 1, 1);
            // The S is tinted magenta by the NGUI colour tag, and the rest of the text is white.
            Achieve_level.m_uilabelRewardValue.text = "[FF00FF]S [ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s > 0)
        {
            Achieve_level.m_sprRewardType.spriteName = "iven";
            Achieve_level.m_sprRewardType.color = new Color(1, 0, 1, 1);
            Achieve_level.m_uilabelRewardValue.text = "[FF00FF]S [ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster > 0)
        {
            Achieve_level.m_sprRewardType.spriteName = "piece_stone";
            Achieve_level.m_sprRewardType.color = new Color(1, 1, 1, 1);
            Achieve_level.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster.ToString();
        }
        // The local transform is reset after parenting, and the row takes the layer of the grid's
        // parent so it draws with the panel.
        post_article1.transform.parent = m_grid.transform;
        post_article1.transform.localScale = Vector3.one;
        post_article1.transform.localPosition = Vector3.zero;
        post_article1.transform.localRotation = Quaternion.identity;
        post_article1.layer = m_grid.transform.parent.gameObject.layer;
        // The grid re-layout and the scroll reset are requested after every row.
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
