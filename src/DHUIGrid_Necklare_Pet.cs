/*
 * Lists acquired necklaces for the currently selected pet and compares each one's defence with the
 * defence of the pet's present necklace. Sub_Initialize takes fDef from the pet in PetStoreSlot
 * whose order_Id matches the selected pet id. OnSetUIGridList builds one element per necklace
 * through OnSendDataPoint, with no reinforcement filter or display cap. A refresh notification,
 * added in OnStart and removed in OnDestoryExit, calls PetOnRefresh.
 */
using UnityEngine;
using DungeonDLL;

public class DHUIGrid_Necklare_Pet : DHUIGridPetBase
{
    private WEAPONE_PROPERTY m_currentWeaponProperty;

    /// <summary>
    /// Removes the observer that OnStart adds under the same notification name.
    /// </summary>
    protected override void OnDestoryExit()
    {
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnRefreshNeckalreInfo");
    }

    protected override void OnStart()
    {
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnRefreshNeckalreInfo, "OnRefreshNeckalreInfo");
    }


    private void OnRefreshNeckalreInfo(object n)
    {
        Debug.Log("================OnRefreshWPInfo");
        PetOnRefresh();
    }



    protected override void Sub_Initialize()
    {

        // If several pets match, the last one's defence wins. If none matches, fDef keeps its
        // earlier value.
        foreach (Pet _tPet in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
        {
            if(_tPet.order_Id == SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID)
            {
                fDef = _tPet.ItemNecklare_Def;
            }

        }
    }

    public override void OnSetUIGridList()
    {
        int titem_index = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (PartsItem tItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare)
        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.IndexOf(tItem);
            OnSendDataPoint(tItem, index);
        }
    }
    public override void OnSendDataPoint(PartsItem item, int index)
    {
        // Item_Index is used as the row index into both the necklace table and the item-name table
        // below.
        int id = item.Item_Index;

        GameObject _tOBJ = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PetItem"),
            Vector3.zero, Quaternion.identity);

        _tOBJ.GetComponent<DHItem_Pet>().m_Def.text = item.Item_Def.ToString();

        _tOBJ.GetComponent<DHItem_Pet>().m_Atk.enabled = false;
        // The arrow compares the item's Item_Def with the pet's current fDef. Against an fDef of
        // 10, an item at 12 shows green, one at 8 shows red, and one at 10 shows no sprite.
        if (fDef < item.Item_Def)
        {
            _tOBJ.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = "green_point";
        }
        else if (fDef > item.Item_Def)
        {
            _tOBJ.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = "red_point";
        }
        else
        {
            _tOBJ.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = string.Empty;
        }

        _tOBJ.GetComponent<DHItem_Pet>().m_sprCheckIn.enabled = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[index].bCheck;
        _tOBJ.GetComponent<DHItem_Pet>().m_Parts = item.InPart;
        _tOBJ.GetComponent<DHItem_Pet>().m_ListSlotIndex = index;


        // This replaces the text set above, so the defence shown is the CSV row's fDef, while the
        // arrow above was chosen from Item_Def.
        _tOBJ.GetComponent<DHItem_Pet>().m_Def.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[id].fDef.ToString();

        if (m_PetManager == null)
        {
            OnCheckedFirst();
        }

        
        _tOBJ.GetComponent<DHItem_Pet>().m_Img.spriteName = item.Item_Name;
        _tOBJ.GetComponent<DHItem_Pet>().m_Lv.text = "Lv";

        _tOBJ.GetComponent<DHItem_Pet>().m_LvSprite.spriteName = DHReInforce.GetStrClass(item.item_Grade);
        _tOBJ.GetComponent<DHItem_Pet>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(item.item_Grade, false);

       
        // The name is the row's content name followed by the necklace ending taken from row 1 of
        // the name-ending table.
        _tOBJ.GetComponent<DHItem_Pet>().m_ContentName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[id].strContentName +
               DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].necklare;

        _tOBJ.GetComponent<DHItem_Pet>().m_new.enabled = item.bNewOne;
        _tOBJ.GetComponent<DHItem_Pet>().m_PartsItem = item;

        // The stat label and icon are always armor, and the icon is sized 36 by 54.
        _tOBJ.GetComponent<DHItem_Pet>().m_smallExplain.text = "Armor";
        _tOBJ.GetComponent<DHItem_Pet>().m_StateVale.spriteName = "armor";


        _tOBJ.GetComponent<DHItem_Pet>().m_StateVale.width = 36;
        _tOBJ.GetComponent<DHItem_Pet>().m_StateVale.height = 54;


        

        // The parent is set first, so the local reset is relative to the grid. The grid is then
        // flagged to reposition and the scroll view is reset after each element.
        _tOBJ.transform.parent = m_grid.transform;

        _tOBJ.transform.localScale = Vector3.one;
        _tOBJ.transform.localPosition = Vector3.zero;
        _tOBJ.transform.localRotation = Quaternion.identity;
        _tOBJ.layer = m_grid.transform.transform.parent.gameObject.layer;


        m_grid.repositionNow = true;

        m_PanelDragger.ResetPosition();
    }

}
