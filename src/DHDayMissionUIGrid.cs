/*
 * Builds the four daily mission rows, indices 1 through 4, in a scrolling grid. OnSetUIGridList
 * refreshes the character index and calls OnShowLIstOfMission once per index. Each call creates an
 * Item_Mission row, sets the stamp and progress from saved progress and totalCount, and sets the
 * mission text from BWMissionLoadText before parenting the row under m_grid. Every row shows a
 * coin icon with the table's gold value, whatever the other reward fields hold.
 */
using DungeonDLL;
using UnityEngine;

public class DHDayMissionUIGrid : DHUIGridBase
{
    /// <summary>
    /// Character index used in each progress key. It is re-read at the start of OnSetUIGridList.
    /// </summary>
    int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
    protected override void Sub_Initialize()
    {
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

        // Inclusive: indices 1, 2, 3 and 4 must exist in MissionTables and in eMISSION_NAME.
        for (int i = 1; i <= 4; ++i)
        {
            OnShowLIstOfMission(i);
        }
    }

    public override void OnShowLIstOfMission(int index)
    {
        var post_article1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity);
        BWMissionItem Achieve_level = post_article1.GetComponent<BWMissionItem>();
        // Progress is keyed ms_all_<index>_<player> and defaults to 0. With totalCount 10, a
        // stored 10 shows stamp_01 and a stored 4 shows StampOff.
        if (TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            Achieve_level.m_sprStamp.spriteName = "stamp_01";
        }
        else
        {
            Achieve_level.m_sprStamp.spriteName = "StampOff";
        }

        int _ownCount = 0;
        // The count is capped at totalCount: a stored 12 against 10 shows 10/10.
        if (TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            _ownCount = (int)DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;
        }
        else
        {
            _ownCount = TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0);
        }

        // The reward word is localised for three languages, with English for all others.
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

        Achieve_level.m_uilabelMission.text = m_BWMissionLoadText.GetList((eMISSION_NAME)index);

        // The icon is fixed to coin and the value is rd_gold, even when it is 0. The icon colour
        // is not set here, so the prefab's colour applies.
        Achieve_level.m_sprRewardType.spriteName = "coin";
        Achieve_level.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold.ToString();

        // The row is re-parented with a reset local transform and the grid's parent layer. Then
        // the grid re-lays out and the scroll view resets.
        post_article1.transform.parent = m_grid.transform;
        post_article1.transform.localScale = Vector3.one;
        post_article1.transform.localPosition = Vector3.zero;
        post_article1.transform.localRotation = Quaternion.identity;
        post_article1.layer = m_grid.transform.parent.gameObject.layer;
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
