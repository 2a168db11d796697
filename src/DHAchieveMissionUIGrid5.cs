/*
 * Builds one block of mission rows in a scrolling grid, for the mission indices 96 through 111.
 * OnSetUIGridList refreshes the character index and then calls OnShowLIstOfMission once per index.
 * Each call creates an Item_Mission row, reads the saved progress for that mission and character,
 * and fills the stamp, progress label, mission text and reward icon from the mission table row. It
 * then parents the row under m_grid. m_BWMissionLoadText must already be set, normally by
 * Sub_Initialize, because every row reads its mission text from it.
 */
using DungeonDLL;
using UnityEngine;

public class DHAchieveMissionUIGrid5 : DHUIGridBase
{
    /// <summary>
    /// Character index built into every progress key. It is read when the component is created and
    /// read again at the start of OnSetUIGridList, so the rows follow whichever character is
    /// current when the list is built.
    /// </summary>
    int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
    protected override void Sub_Initialize()
    {
        // Looked up from m_objInventoryManager only when still unset, so a value already assigned
        // is kept.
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

        // Inclusive range, so 16 rows. Each index selects both a MissionTables row and an
        // eMISSION_NAME value, so both must hold entries for these numbers.
        for (int i = 96; i <= 111; ++i)
        {
            OnShowLIstOfMission(i);
        }
    }

    public override void OnShowLIstOfMission(int index)
    {
        // Each call creates a new row object at the origin; it is placed in the grid at the end of
        // the method.
        var post_article1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity);
        BWMissionItem Achieve_level = post_article1.GetComponent<BWMissionItem>();


        // Progress is stored per mission and per character under the key ms_all_<index>_<player>,
        // and a missing key reads as 0. Reaching totalCount stamps the row as done. With
        // totalCount 5, a stored 5 or 7 gives stamp_01 and a stored 2 gives StampOff.
        if (TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            Achieve_level.m_sprStamp.spriteName = "stamp_01";
        }
        else
        {
            Achieve_level.m_sprStamp.spriteName = "StampOff";
        }

        int _ownCount = 0;
        // The shown count is capped at totalCount, so a stored 7 against 5 reads 5/5, while a
        // stored 2 reads 2/5.
        if (TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            _ownCount = (int)DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;
        }
        else
        {
            _ownCount = TPlayerPrefs.GetInt(string.Format("ms_all_{0}_{1}", index, PlayerIndex), 0);
        }

        // Only the word before the bracket is localised. HANGLE, RUSIAN and CHINESE have their own
        // text, and every other language falls back to English.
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

        // The mission description comes from BWMissionLoadText, using the same index cast to the
        // mission enum.
        Achieve_level.m_uilabelMission.text = m_BWMissionLoadText.GetList((eMISSION_NAME)index);


        // The first positive reward field wins, checked in this order: gold, gem, S-class weapon,
        // S-class armour, crack of monster. If every field is zero or less, the row keeps the
        // prefab's default icon and value text.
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
            // The bracketed hex codes are NGUI colour tags: the S is magenta and the rest is
            // white, matching the magenta icon tint set above.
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
        // After re-parenting, local scale, position and rotation are reset so the row sits at the
        // grid's own frame. The layer is copied from the grid's parent so the row shares the
        // panel's layer.
        post_article1.transform.parent = m_grid.transform;
        post_article1.transform.localScale = Vector3.one;
        post_article1.transform.localPosition = Vector3.zero;
        post_article1.transform.localRotation = Quaternion.identity;
        post_article1.layer = m_grid.transform.parent.gameObject.layer;
        // repositionNow asks the grid to lay out its children again, and the dragger reset returns
        // the scroll view to its start. Both run after every row is added.
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
