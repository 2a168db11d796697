/*
 * Builds the ring slots of the inventory grid for the current player. Sub_Initialize resets the
 * display counter and loads the equipped ring's attack and defense totals from prefs.
 * OnSetUIGridList marks RING as selected, reads the player level and notifies listeners. It then
 * passes each ring not picked for reinforcement to OnSendDataPoint, up to MaxDisplay.
 * OnSendDataPoint clones the item prefab, shows defense or attack depending on which base stat is
 * larger, and parents it under the grid. OnGetCSVDataById maps a ring ID to its row in the
 * ItemRing table.
 */
using UnityEngine;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHUIGrid_Ring : DHUIGridBase
{
    protected override void Sub_Initialize()
    {
        nDisplayCount = 0;
        // Raises the shared MaxDisplay to at least 30; any larger value is kept.
        if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
            SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;

        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            // Each total is a base value plus its _GY value, both defaulting to 0. Warrior uses
            // fixed keys and female archer uses keys suffixed with the player index. Other players
            // keep their previous fAtk and fDef.
            case PLAYER.WARRIOR:
                fAtk = TPlayerPrefs.GetFloat("W_RG_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0.0f);
                fDef = TPlayerPrefs.GetFloat("W_RG_Def", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0.0f);
                break;
            case PLAYER.FEMALE_ARCHER:
                fAtk = TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("rg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
                fDef = TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("rg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
                break;

            default:
                break;
        }
    }

    public override void OnSetUIGridList()
    {
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.RING;
        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.RING);
        int nIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (var itemSlot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.IndexOf(itemSlot);
            if (!itemSlot.bSelectedForReInforce)
            {
                // The counter is compared before it is incremented, so only the first MaxDisplay
                // eligible rings are shown. Reinforcement items are skipped without being counted.
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                    OnSendDataPoint(itemSlot, i);
            }
        }
    }


    public override int OnGetCSVDataById(int id)
    {
        int Index = -1;
        // Row 0 is skipped. The scan returns the first row from 1 to MAX_ITEM - 1 whose iID
        // matches, or -1 if none does.
        for (int i = 1; i < MAX_ITEM; i++)
        {
            if (DHGlobal.s_ScriptCSVPool.ItemRing[i].iID == id)
            {
                Index = i;
                break;
            }
        }
        return Index;
    }

    public override void OnSendDataPoint(PartsItem InPartitem, int index)
    {
        GameObject go = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        OnAtkDefSignal(go, InPartitem, fAtk, fDef);
        if (m_InventoryManager == null)
            OnCheckedFirst();
        // Rings show whichever base stat is larger, plus its _GY bonus. Def 8 with Atk 3 shows
        // defense; equal values fall through to attack, so Def 5 with Atk 5 shows attack.
        if(InPartitem.Item_Def > InPartitem.Item_Atk)
        {
            float Sum = InPartitem.Item_Def + InPartitem.fDef_GY;
            go.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
            go.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", Sum);
        }
        else{
            float Sum = InPartitem.Item_Atk + InPartitem.fAtk_GY;
            go.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
            go.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", Sum);
        }

        go.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        go.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        go.GetComponent<DHItem>().m_ListSlotIndex = index;
       
        if (m_InventoryManager == null) OnCheckedFirst();            
        
        // Ring sprites are looked up by Item_Name in atlas 6 of m_InventoryManager, which was
        // resolved above if it was null.
        go.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(6);
        go.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        go.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        go.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        go.GetComponent<DHItem>().m_Lv.text = "Lv";
        go.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        go.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        go.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        go.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);

        go.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        // The label is green when the player level read in OnSetUIGridList meets the equip limit,
        // red otherwise.
        if (PlayerLv >= InPartitem.iEquipLimitLV)
            go.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0, 1, 0, 1);
        else
            go.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1, 0, 0, 1);
        go.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV ;
        go.transform.parent =  m_grid.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.layer = m_grid.transform.parent.gameObject.layer;
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();            
    }

}
