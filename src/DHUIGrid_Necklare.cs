/*
 * Lists acquired necklaces in the inventory grid and finds necklace rows in the CSV table by id.
 * Sub_Initialize zeroes the display counter, lifts the shared cap to at least 30, and sums the
 * character's stored necklace attack and defence into fAtk and fDef. OnSetUIGridList marks
 * NECKLARE as selected, posts that choice and reads the player level. It passes each necklace not
 * picked for reinforcement to OnSendDataPoint until the cap is reached.
 */
using UnityEngine;
using DungeonDLL;
using System.Security.Cryptography;
using ObscuredPrefs = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs;
using ObscuredInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredInt;

public class DHUIGrid_Necklare : DHUIGridBase
{

    protected override void Sub_Initialize()
    {
        // The counter is reset here so each rebuild counts from zero against MaxDisplay.
        nDisplayCount = 0;

        if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
        {
            SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
        }

        // Warrior keys are fixed names, and archer keys end in the player index. Any other player
        // leaves fAtk and fDef at their earlier values.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                {
                    fAtk = TPlayerPrefs.GetFloat("W_NK_Atk", 0) + TPlayerPrefs.GetFloat("W_NK_Atk_GY", 0);
                    fDef = TPlayerPrefs.GetFloat("W_NK_Def", 0) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0);
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                {
                    fAtk = TPlayerPrefs.GetFloat("nk_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("nk_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    fDef = TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("nk_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                }
                break;
        }        
      }

    public override void OnSetUIGridList()
    {
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.NECKLARE;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.NECKLARE);
        int titem_index = (int)DHGlobal.g_CurrentPlayerIndex;
        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

        foreach (PartsItem tItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare)
        {
              int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.IndexOf(tItem);
            if (tItem.bSelectedForReInforce == false)
            {
                // The post-increment compares before counting, so with MaxDisplay 30 the counts 0
                // through 29 pass and the 31st eligible necklace onward is skipped. Necklaces
                // picked for reinforcement are not counted.
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(tItem, index);
                }
            }
        }
    }

    /// <summary>
    /// Scans ItemNecklare rows 1 to MAX_ITEM - 1 in order and returns the first row whose iID
    /// equals id. It returns -1 when no row matches, so callers must handle -1. Row 0 is never
    /// checked.
    /// </summary>
    public override int OnGetCSVDataById(int id)
    {
        int _index = -1;

        // Search the data by id
        for (int i = 1; i < MAX_ITEM; i++)
        {
            if (DHGlobal.s_ScriptCSVPool.ItemNecklare[i].iID == id)
            {
                _index = i;
                break;
            }
        }
        return _index;
     }

    public override void OnSendDataPoint(PartsItem InPartitem, int index)
    {
        GameObject _tOBJ = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"),
            Vector3.zero, Quaternion.identity);

        OnAtkDefSignal(_tOBJ, InPartitem, fAtk, fDef);

        // OnCheckedFirst is called whenever the inventory manager is missing, before
        // m_loadInventoryText and the atlas are read below.
        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

          if (m_loadInventoryText == null)
          {
              Debug.Log("NULL 이나와서 다시 해주었다" + m_InventoryManager);
          }

          if (m_InventoryManager == null)
          {
              OnCheckedFirst();
          }

        // Defence is shown as Item_Def plus fDef_GY at one decimal: 7 + 0.5 displays "7.5".
        float _fDeff = (float)(InPartitem.Item_Def + InPartitem.fDef_GY);
        _tOBJ.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", _fDeff);
        _tOBJ.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        _tOBJ.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
     
        _tOBJ.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        _tOBJ.GetComponent<DHItem>().m_ListSlotIndex = index;
        _tOBJ.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        
        _tOBJ.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(7);
        _tOBJ.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        _tOBJ.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        _tOBJ.GetComponent<DHItem>().m_Lv.text = "Lv";
        // The item grade sets the grade label sprite, its background sprite and, below, the name
        // colour.
        _tOBJ.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        _tOBJ.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        _tOBJ.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        _tOBJ.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        _tOBJ.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;

        // The limit is green when it is met, for example PlayerLv 20 against limit 20, and red
        // when PlayerLv is lower.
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
