/*
 * Lists the player's acquired foot items in an inventory grid, one UI element per item.
 * Sub_Initialize raises the shared display cap to at least 30 and sums the stored attack and
 * defence values for the current character into fAtk and fDef. OnSetUIGridList then marks FOOT as
 * the selected part, posts that choice and reads the player level. It passes each item not picked
 * for reinforcement to OnSendDataPoint, which builds and fills an element and adds it to the grid.
 */
using UnityEngine;
using DungeonDLL;
using System.Security.Cryptography;
using ObscuredPrefs = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs;
using ObscuredInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredInt;

public class DHUIGrid_Foot : DHUIGridBase
{
    protected override void Sub_Initialize()
    {
        // MaxDisplay is raised but never lowered, so a cap already above 30 is kept.
        if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
        {
            SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
        }

        nDisplayCount = 0;

        // Warrior values use fixed key names, while archer keys end in the player index. For any
        // other player, fAtk and fDef keep their earlier values.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                {
                    fAtk = TPlayerPrefs.GetFloat("W_FT_Atk", 0) + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0);
                    fDef = TPlayerPrefs.GetFloat("W_FT_Def", 0) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0);
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                {
                    fAtk = TPlayerPrefs.GetFloat("ft_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("ft_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    fDef = TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                }
                break;
        }
    }



    public override void OnSetUIGridList()
    {
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.FOOT;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.FOOT);

        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

        int titem_index = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (PartsItem tItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot)
        {
            // IndexOf gives the position of the first matching entry, and the element stores that
            // position as its slot index.
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.IndexOf(tItem);
            if (tItem.bSelectedForReInforce == false)
            {
                // The post-increment compares before counting, and only items not picked for
                // reinforcement are counted. With MaxDisplay 30, the items counted 0 to 29 are
                // shown and the rest are skipped.
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(tItem, index);
                }
            }
        }

    }


    public override void OnSendDataPoint(PartsItem InPartitem, int index)
    {
        GameObject _tOBJ = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"),
            Vector3.zero, Quaternion.identity);

        _tOBJ.GetComponent<DHItem>().m_Atk.spriteName = "damage";
        _tOBJ.GetComponent<DHItem>().m_Def.spriteName = "armor";

        _tOBJ.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        _tOBJ.GetComponent<DHItem>().m_Parts = InPartitem.InPart;


        // fAtk and fDef, summed in Sub_Initialize, are passed to OnAtkDefSignal together with the
        // item.
        OnAtkDefSignal(_tOBJ, InPartitem, fAtk, fDef);
        // The shown value is base defence plus its extra part, at one decimal: 10 + 2 displays
        // "12.0".
        float _fDeff = (float)(InPartitem.Item_Def + InPartitem.fDef_GY);
        _tOBJ.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", _fDeff);


        if (m_loadInventoryText == null)
        {
            Debug.Log("NULL 이나와서 다시 해주었다" + m_InventoryManager);
        }
        // OnCheckedFirst is called when the inventory manager is missing, before
        // m_loadInventoryText and m_InventoryManager are read below.
        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        _tOBJ.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        _tOBJ.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;

        _tOBJ.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        _tOBJ.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        _tOBJ.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(5);
        _tOBJ.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        _tOBJ.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        _tOBJ.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        _tOBJ.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        _tOBJ.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        _tOBJ.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;


        _tOBJ.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();

        // The limit is green when the player's level meets the item's equip limit and red
        // otherwise: level 15 against limit 20 shows a red "LV:20".
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            _tOBJ.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f,1.0f,0.0f, 1.0f);
        }
        else
        {
            _tOBJ.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }

        _tOBJ.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        // The parent is set first, so the scale, position and rotation reset below are relative to
        // the grid.
        _tOBJ.transform.parent = m_grid.transform;

        _tOBJ.transform.localScale = Vector3.one;
        _tOBJ.transform.localPosition = Vector3.zero;
        _tOBJ.transform.localRotation = Quaternion.identity;
        _tOBJ.layer = m_grid.transform.transform.parent.gameObject.layer;


        // The grid is flagged to reposition and the scroll view is reset after each element, so
        // the list lays out as it grows.
        m_grid.repositionNow = true;

        m_PanelDragger.ResetPosition();
    }
}
