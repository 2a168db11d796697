/*
 * Lists acquired rings for equipping on the currently selected pet, marking each as better or
 * worse than the ring defense that pet has now. OnStart registers for the ring refresh
 * notification and OnDestoryExit removes it; the notification runs PetOnRefresh. Sub_Initialize
 * stores the selected pet's ring defense in fDef. OnSetUIGridList passes every ring to
 * OnSendDataPoint, with no reinforcement filter or display cap. OnSendDataPoint builds a pet item
 * element and parents it under the grid.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

public class DHUIGrid_Ring_Pet : DHUIGridPetBase
{
    private WEAPONE_PROPERTY m_currentWeaponProperty;

    protected override void OnDestoryExit()
    {
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnRefreshRingInfo");
    }

    protected override void OnStart()
    {
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, new DungeonDLL.DHNotificationCenter.NTCFunction(this.OnRefreshRingInfo), "OnRefreshRingInfo");
    }

    private void OnRefreshRingInfo(object n)
    {
        this.PetOnRefresh();
    }

    protected override void Sub_Initialize()
    {
        // Looks for the pet whose order_Id equals the selected pet ID. If none matches, fDef keeps
        // its previous value; if several match, the last one wins.
        foreach (Pet item in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
        {
            if (item.order_Id == SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID)
            {
                this.fDef = item.ItemRing_Def;
            }
        }
    }

    public override void OnSetUIGridList()
    {
        int playerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (PartsItem item in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring)
        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.IndexOf(item);
            this.OnSendDataPoint(item, index);
        }
    }

    public override void OnSendDataPoint(PartsItem item, int index)
    {
        int itemIndex = item.Item_Index;
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PetItem"), UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
        go.GetComponent<DHItem_Pet>().m_Def.text = item.Item_Def.ToString();
        go.GetComponent<DHItem_Pet>().m_Atk.enabled = false;
        // The arrow compares the item's Item_Def with the pet's current ring defense. Against 8, a
        // value of 10 shows green, 6 shows red, and an equal value shows no sprite.
        if (this.fDef < item.Item_Def)
        {
            go.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = "green_point";
        }
        else if (this.fDef > item.Item_Def)
        {
            go.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = "red_point";
        }
        else
        {
            go.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = string.Empty;
        }
        // index is the position OnSetUIGridList found with IndexOf, so the check state comes from
        // that slot list entry.
        go.GetComponent<DHItem_Pet>().m_sprCheckIn.enabled = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[index].bCheck;
        go.GetComponent<DHItem_Pet>().m_Parts = item.InPart;
        go.GetComponent<DHItem_Pet>().m_ListSlotIndex = index;
        UILabel defLabel = go.GetComponent<DHItem_Pet>().m_Def;
        tagPartItemRow ringRow = DHGlobal.s_ScriptCSVPool.ItemRing[itemIndex];
        // The defense label set above from Item_Def is overwritten with fDef from the ItemRing row
        // at Item_Index; the arrow still used Item_Def.
        defLabel.text = ringRow.fDef.ToString();
        if (this.m_PetManager == null)
        {
            this.OnCheckedFirst();
        }
        go.GetComponent<DHItem_Pet>().m_Img.atlas = this.m_PetManager.GetAtals(6);
        go.GetComponent<DHItem_Pet>().m_Img.spriteName = item.Item_Name;
        go.GetComponent<DHItem_Pet>().m_Lv.text = "Lv";
        go.GetComponent<DHItem_Pet>().m_LvSprite.spriteName = DHReInforce.GetStrClass(item.item_Grade);
        go.GetComponent<DHItem_Pet>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(item.item_Grade, false);
        UILabel label = go.GetComponent<DHItem_Pet>().m_ContentName;
        // The name is the item's content name followed by the ring ending taken from row 1 of
        // ItemNameEndPoint.
        string[] nameParts = new string[] { DHGlobal.s_ScriptCSVPool.ItemNameInfo[itemIndex].strContentName, DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].ring };
        label.text = string.Concat(nameParts);
        go.GetComponent<DHItem_Pet>().m_new.enabled = item.bNewOne;
        go.GetComponent<DHItem_Pet>().m_PartsItem = item;
        go.GetComponent<DHItem_Pet>().m_smallExplain.text = "Armor";
        go.GetComponent<DHItem_Pet>().m_StateVale.spriteName = "armor";
        // The stat icon is sized 36 by 54.
        go.GetComponent<DHItem_Pet>().m_StateVale.width = 0x24;
        go.GetComponent<DHItem_Pet>().m_StateVale.height = 0x36;
        go.transform.parent = this.m_grid.transform;
        go.transform.localScale = UnityEngine.Vector3.one;
        go.transform.localPosition = UnityEngine.Vector3.zero;
        go.transform.localRotation = UnityEngine.Quaternion.identity;
        go.layer = this.m_grid.transform.parent.gameObject.layer;
        this.m_grid.repositionNow = true;
        this.m_PanelDragger.ResetPosition();
    }
}
