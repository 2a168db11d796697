/*
 * Monthly mission list built on DHUIGridBase. OnSetUIGridList adds one Item_Mission row for each
 * mission index from 9 to 13. Each row reads the current character's progress from an "ms_all_"
 * pref and stamps the row when progress reaches the mission's totalCount in
 * DHGlobal.s_ScriptCSVPool. It then shows a localized progress label and the first reward kind
 * with a positive amount.
 */
using UnityEngine;
using DungeonDLL;

public class DHMonthMissionUIGrid : DHUIGridBase
{
    /// <summary>
    /// Refreshed at the start of every OnSetUIGridList, so the progress keys follow the character
    /// selected at that time.
    /// </summary>
    private int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

    protected override void Sub_Initialize()
    {
        // Fetched once; later initializations keep the cached text loader.
        if (m_BWMissionLoadText == null)
        {
            m_BWMissionLoadText = m_objInventoryManager.GetComponent<BWMissionLoadText>();
        }
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                break;
            case PLAYER.FEMALE_ARCHER:
                break;
            default:
                break;
        }
    }

    public override void OnSetUIGridList()
    {
        PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        int StartCount = 9;
        int MaxCount = 13;
        // Both ends are included, so five rows are added.
        for (int i = StartCount; i <= MaxCount; i++)
        {
            OnShowLIstOfMission(i);
        }
    }

    public override void OnShowLIstOfMission(int index)
    {
        GameObject toolTip;
        toolTip = (GameObject)(Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity));
        BWMissionItem m_uiMissionComponent = toolTip.GetComponent<BWMissionItem>();

        // Key example: mission 9 for player index 1 reads "ms_all_9_1". A missing key counts as 0,
        // so the row is not stamped unless totalCount is 0 or less.
        if (TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            m_uiMissionComponent.m_sprStamp.spriteName = "stamp_01";
        }
        else
        {
            m_uiMissionComponent.m_sprStamp.spriteName = "StampOff";
        }
        int CurrentCounter = 0;
        // The shown count is capped: saved progress 7 with a totalCount of 5 displays
        // "Reward(5/5)" in English.
        if (TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            CurrentCounter = DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;
        }
        else
        {
            CurrentCounter = TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0);
        }

        // Korean, Russian and Chinese get their own caption; every other language uses English.
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
        {
            m_uiMissionComponent.m_uilabelReward.text = "보상(" + CurrentCounter + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN)
        {
            m_uiMissionComponent.m_uilabelReward.text = "компенсация(" + CurrentCounter + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE)
        {
            m_uiMissionComponent.m_uilabelReward.text = "赔偿金(" + CurrentCounter + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }
        else
        {
            m_uiMissionComponent.m_uilabelReward.text = "Reward(" + CurrentCounter + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
        }
        // The mission index doubles as the eMISSION_NAME value for the description text.
        m_uiMissionComponent.m_uilabelMission.text = m_BWMissionLoadText.GetList( (eMISSION_NAME)index );
        // Reward kinds are checked in a fixed order: gold, gem, S weapon, S armor, then monster
        // crack. Only the first positive one is shown, and if none is positive the sprite and
        // value keep the prefab's settings.
        if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold > 0)
        {
            m_uiMissionComponent.m_sprRewardType.spriteName = "gold";
            m_uiMissionComponent.m_sprRewardType.color = new Color(1f, 1f, 1f, 1f);
            m_uiMissionComponent.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem > 0)
        {
            m_uiMissionComponent.m_sprRewardType.spriteName = "zem";
            m_uiMissionComponent.m_sprRewardType.color = new Color(1f, 1f, 1f, 1f);
            m_uiMissionComponent.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s > 0)
        {
            // S-class rewards tint the icon magenta, and the NGUI color tags make only the "S"
            // magenta in the label.
            m_uiMissionComponent.m_sprRewardType.spriteName = "button_weapon";
            m_uiMissionComponent.m_sprRewardType.color = new Color(1f, 0f, 1f, 1f);
            m_uiMissionComponent.m_uilabelRewardValue.text = "[FF00FF]S [ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s > 0)
        {
            m_uiMissionComponent.m_sprRewardType.spriteName = "iven";
            m_uiMissionComponent.m_sprRewardType.color = new Color(1f, 0f, 1f, 1f);
            m_uiMissionComponent.m_uilabelRewardValue.text = "[FF00FF]S [ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster>0){
            m_uiMissionComponent.m_sprRewardType.spriteName = "piece_stone";
            m_uiMissionComponent.m_sprRewardType.color = new Color(1f, 1f, 1f, 1f);
            m_uiMissionComponent.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster.ToString();   
        }

        // Rows are parented under the grid with identity transforms so that the grid alone decides
        // where they sit.
        toolTip.transform.parent = m_grid.transform;
        toolTip.transform.localScale = Vector3.one;
        toolTip.transform.localPosition = Vector3.zero;
        toolTip.transform.localRotation = Quaternion.identity;
        toolTip.layer = m_grid.transform.parent.gameObject.layer;

        // The grid is laid out on its next update and the scroll view returns to its start.
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
