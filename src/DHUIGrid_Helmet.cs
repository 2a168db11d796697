/*
 * Lists acquired helmets in the inventory grid, one UI element per helmet. Sub_Initialize makes
 * sure the shared display cap is at least 30 and sums the character's stored helmet attack and
 * defence into fAtk and fDef. OnSetUIGridList marks HELMET as the selected part, posts that choice
 * and reads the player level. It then builds an element through OnSendDataPoint for each helmet
 * not picked for reinforcement.
 */
using UnityEngine;
using DungeonDLL;
using System.Security.Cryptography;
using CodeStage.AntiCheat.ObscuredTypes;
using ObscuredPrefs = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs;
using ObscuredInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredInt;

public class DHUIGrid_Helmet : DHUIGridBase
{

    protected override void Sub_Initialize()
    {

        if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
        {
            SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
        }


        nDisplayCount = 0;

        // Warrior keys are fixed names, and archer keys end in the player index. Any other player
        // leaves fAtk and fDef unchanged.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                {
                    fAtk = TPlayerPrefs.GetFloat("W_HM_Atk", 0) + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0);
                    fDef = TPlayerPrefs.GetFloat("W_HM_Def", 0) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0);
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                {
                    fAtk = TPlayerPrefs.GetFloat("hm_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("hm_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    fDef = TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                }
                break;
        }
    }

    public override void OnSetUIGridList()
    {
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.HELMET;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.HELMET);

        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

        int titem_index = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (PartsItem tItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet)
        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.IndexOf(tItem);
            // There is no MaxDisplay check here, so every helmet not picked for reinforcement gets
            // an element.
            if (tItem.bSelectedForReInforce == false)
            {
                OnSendDataPoint(tItem, index);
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

        OnAtkDefSignal(_tOBJ, InPartitem, fAtk, fDef);

        // OnCheckedFirst runs when the inventory manager is missing, ahead of the text and atlas
        // lookups below that read it.
        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        // Base defence plus its extra part is shown at one decimal: 8 + 1.5 displays "9.5".
        float _fDeff = (float)(InPartitem.Item_Def + InPartitem.fDef_GY);
        _tOBJ.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", _fDeff);

        _tOBJ.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        _tOBJ.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        _tOBJ.GetComponent<DHItem>().m_ListSlotIndex = index;

        // The atlas is picked by a fixed index, and the item's name is used as the sprite name
        // inside it.
        _tOBJ.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(1);
        _tOBJ.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        _tOBJ.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        _tOBJ.GetComponent<DHItem>().m_Lv.text = "Lv";

        _tOBJ.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        _tOBJ.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

       
        _tOBJ.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();

        _tOBJ.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;


        _tOBJ.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        // The name text comes from the language lookup, and its colour comes from the item grade.
        _tOBJ.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        

        // The limit is green when PlayerLv is at least iEquipLimitLV and red below it. Equal
        // values, such as 20 and 20, count as met.
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            _tOBJ.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            _tOBJ.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }

        _tOBJ.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        // The parent is set first, so the local scale, position and rotation reset apply relative
        // to the grid. The layer is copied from the grid's parent.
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
