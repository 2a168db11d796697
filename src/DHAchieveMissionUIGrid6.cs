/*
 * Builds the mission rows for indices 112 through 125 in a scrolling grid. OnSetUIGridList
 * refreshes the character index and calls OnShowLIstOfMission once per index. Each call creates an
 * Item_Mission row, fills it from saved progress, the mission table and BWMissionLoadText, and
 * parents it under m_grid. Unlike the other achievement grids, progress here is measured against a
 * fixed target of 1 rather than the row's totalCount.
 */
using DungeonDLL;
using UnityEngine;

public class DHAchieveMissionUIGrid6 : DHUIGridBase
{
    /// <summary>
    /// Character index used in each progress key. It is refreshed at the start of OnSetUIGridList,
    /// so the keys match the character current at build time.
    /// </summary>
    int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
    protected override void Sub_Initialize()
    {
        // Filled from m_objInventoryManager only when unset; every row's mission text depends on
        // it.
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

        // Inclusive, so 14 rows. Each index must exist both in MissionTables and as an
        // eMISSION_NAME value.
        for (int i = 112; i <= 125; ++i)
        {
            OnShowLIstOfMission(i);
        }
    }

    public override void OnShowLIstOfMission(int index)
    {
        var post_article1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity);
        BWMissionItem Achieve_level = post_article1.GetComponent<BWMissionItem>();
        // Any stored progress of 1 or more under ms_all_<index>_<player> marks the row done. A
        // missing key reads as 0 and leaves it unstamped.
        if (TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0) >= 1)
        {
            Achieve_level.m_sprStamp.spriteName = "stamp_01";
        }
        else
        {
            Achieve_level.m_sprStamp.spriteName = "StampOff";
        }
        int _ownCount = 0;
        // The shown count is capped at 1: a stored 3 displays 1/1, and a stored 0 displays 0/1.
        if (TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0) >= 1)
        {
            _ownCount = 1;
        }
        else
        {
            _ownCount = TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0);
        }
        // Only the reward word is localised for HANGLE, RUSIAN and CHINESE, with English for every
        // other language. The denominator is always the literal 1.
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
        {
            Achieve_level.m_uilabelReward.text = "보상(" + _ownCount + "/" + 1 + ")";
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN)
        {
            Achieve_level.m_uilabelReward.text = "компенсация" + "(" + _ownCount + "/" + 1 + ")";
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE)
        {
            Achieve_level.m_uilabelReward.text = "赔偿金" + "(" + _ownCount + "/" + 1 + ")";
        }
        else
        {
            Achieve_level.m_uilabelReward.text = "Reward" + "(" + _ownCount + "/" + 1 + ")";
        }

        // The mission text is looked up by casting the same index to eMISSION_NAME.
        Achieve_level.m_uilabelMission.text = m_BWMissionLoadText.GetList((eMISSION_NAME)index);

        // The checks run in order: gold, gem, S weapon, S armour, crack of monster, and only the
        // first positive field is shown. If none is positive, the prefab's default icon and value
        // stay.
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
            // The NGUI colour tags draw the S in magenta and the rest in white, matching the
            // magenta icon tint.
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
        // The row is parented under the grid with its local transform reset and the layer of the
        // grid's parent, so it lines up with its sibling rows.
        post_article1.transform.parent = m_grid.transform;
        post_article1.transform.localScale = Vector3.one;
        post_article1.transform.localPosition = Vector3.zero;
        post_article1.transform.localRotation = Quaternion.identity;
        post_article1.layer = m_grid.transform.parent.gameObject.layer;
        // The grid is asked to re-layout and the scroll view is reset after each row, not once per
        // list.
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
