/*
 * Builds the pants slots of the inventory grid for the current player. Sub_Initialize resets the
 * display counter and reads the player's equipped attack and defense totals from saved prefs.
 * OnSetUIGridList then marks armor as the selected part, notifies listeners and reads the player
 * level. It walks the acquired pants list and hands each item not picked for reinforcement to
 * OnSendDataPoint, until MaxDisplay items are shown. OnSendDataPoint clones the item prefab, fills
 * it from the item and parents it under the grid.
 */
using UnityEngine;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHUIGrid_Pants : DHUIGridBase
{
    protected override void  Sub_Initialize()
    {
        nDisplayCount = 0;
        // MaxDisplay is shared global state and is only raised to a floor of 30 here, never
        // lowered, so a larger value set elsewhere is kept.
        if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
            SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            // Warrior and female archer read different key schemes, the archer's keys carrying the
            // player index. Each total is the base value plus its _GY value, both defaulting to 0.
            // Any other player leaves fAtk and fDef as they were.
            case PLAYER.WARRIOR:
                fAtk = TPlayerPrefs.GetFloat("W_PT_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0.0f);
                fDef = TPlayerPrefs.GetFloat("W_PT_Def", 0.0f) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0.0f);
                break;
            case PLAYER.FEMALE_ARCHER:
                fAtk = TPlayerPrefs.GetFloat("pt_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("pt_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
                fDef = TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
                break;

            default:
                break;
        }
    }

    public override void OnSetUIGridList()
    {
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.ARMOR;
        DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.ARMOR);
        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        int nIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (var itemSlot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.IndexOf(itemSlot);
            if (!itemSlot.bSelectedForReInforce)
            {
                // The counter is compared before it is incremented, so with MaxDisplay 30 the
                // items counted 0 to 29 are shown. Items flagged for reinforcement are skipped
                // without being counted.
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                    OnSendDataPoint(itemSlot, i);
            }
        }
    }
    public override void OnSendDataPoint(PartsItem InPartitem, int index)
    {
        GameObject go = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        OnAtkDefSignal(go, InPartitem, fAtk, fDef);
        go.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        go.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        go.GetComponent<DHItem>().m_ListSlotIndex = index;
        // The shown stat is defense plus its _GY bonus, formatted to one decimal, e.g. 12 + 0.5
        // shows "12.5".
        float Sum = InPartitem.Item_Def + InPartitem.fDef_GY;
        go.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", Sum);
        // m_InventoryManager is needed for the atlas a few lines below, so OnCheckedFirst is
        // called while it is still null.
        if (m_InventoryManager == null) OnCheckedFirst();
        go.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        go.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(3);
        go.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        go.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        go.GetComponent<DHItem>().m_Lv.text = "Lv";
        go.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        go.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        go.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        go.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        go.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        // The limit label is green when the level read in OnSetUIGridList meets the item's equip
        // limit, red otherwise.
        if (PlayerLv >= InPartitem.iEquipLimitLV)
            go.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0, 1, 0, 1);
        else
            go.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1, 0, 0, 1);
        go.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;
        go.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        go.transform.parent = m_grid.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        // The clone takes the layer of the grid's parent and is reset to identity under the grid
        // before the grid is repositioned and the drag panel reset.
        go.layer = m_grid.transform.parent.gameObject.layer;
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }

}
