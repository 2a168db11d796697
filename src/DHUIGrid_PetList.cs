/*
 * Lists the pets in PetStoreSlot as a scrollable grid and opens the info view for the pet in the
 * party. A refresh notification, registered in OnStart and removed in OnDestoryExit, runs
 * PetOnRefresh. PetOnRefresh clears the grid, sends a button-press event, reinitializes, rebuilds
 * the list and asks the pet store manager to update. OnSetUIGridList creates one element per pet
 * through OnSendPetList, which stores them in Item_uiPetList, then parents them under the grid and
 * springs the panel to the party pet. Once the element list is complete, OnAutoClick presses the
 * party pet's element, or the first element if no pet is in the party.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHUIGrid_PetList : DHUIGridPetBase
{
    /// <summary>
    /// Elements are kept in PetStoreSlot order; OnAutoClick relies on element i matching
    /// PetStoreSlot[i].
    /// </summary>
    private List<GameObject> Item_uiPetList;
    /// <summary>
    /// Set when a listed element has its party marker on. It is reset only in OnStart and
    /// OnRefreshPetInfo, not in OnSetUIGridList.
    /// </summary>
    private bool m_bCheckPartExist;
    /// <summary>
    /// Position of the party element counted from the end of the list, starting at 1, used for the
    /// scroll offset.
    /// </summary>
    private int IndexcheckParty;
    private GameObject m_ObjPannel;
    public Transform PetPosition;

    protected override void OnDestoryExit()
    {
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnRefreshPetInfo");
    }

    protected override void OnStart()
    {
        this.m_ObjPannel = base.transform.parent.transform.gameObject;
        this.m_bCheckPartExist = false;
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, new DungeonDLL.DHNotificationCenter.NTCFunction(this.OnRefreshPetInfo), "OnRefreshPetInfo");
        if (this.Item_uiPetList == null)
        {
            this.Item_uiPetList = new List<GameObject>();
        }
    }

    protected override void PetOnRefresh()
    {
        this.ClearGrid();
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        this.Initialze();
        this.Sub_Initialize();
        this.OnSetUIGridList();
        // The manager is fetched from m_objPetyManager on first use and then kept.
        if (this.m_PetManager == null)
        {
            this.m_PetManager = this.m_objPetyManager.GetComponent<DHPetStoreManager>();
        }
        this.m_PetManager.UpdatePetUIGrid();
    }

    protected override void Sub_Initialize()
    {
    }

    private void OnRefreshPetInfo(object n)
    {
        this.m_bCheckPartExist = false;
        this.IndexcheckParty = 0;
        this.PetOnRefresh();
    }

    public override void OnSetUIGridList()
    {
        if (this.Item_uiPetList != null)
        {
            this.Item_uiPetList.Clear();
        }
        // OnSendPetList adds each new element to Item_uiPetList, so this loop is what fills the
        // list.
        foreach (Pet pet in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
        {
            this.OnSendPetList(pet, SingltonBase<DHGlobal>.Instance.PetStoreSlot.IndexOf(pet));
        }
        if (this.Item_uiPetList == null)
        {
            this.Item_uiPetList = new List<GameObject>();
        }
        int order = 0;
        int count = this.Item_uiPetList.Count;
        // The walk runs from the last element back, so order becomes count - i. If several
        // elements are in the party, the last assignment wins, which is the element with the
        // lowest list index.
        for (int i = count - 1; i >= 0; i--)
        {
            this.Item_uiPetList[i].transform.parent = this.m_grid.transform;
            this.Item_uiPetList[i].transform.localScale = Vector3.one;
            this.Item_uiPetList[i].transform.localPosition = Vector3.zero;
            this.Item_uiPetList[i].transform.localRotation = Quaternion.identity;
            this.Item_uiPetList[i].layer = this.m_grid.transform.parent.gameObject.layer;
            this.m_grid.repositionNow = true;
            this.m_PanelDragger.ResetPosition();
            order++;
            if (this.Item_uiPetList[i].GetComponent<DHPetItem>().m_PartyOn.enabled)
            {
                this.m_bCheckPartExist = true;
                this.IndexcheckParty = order;
            }
        }
        if (this.m_bCheckPartExist)
        {
            if (this.m_ObjPannel == null)
            {
                this.m_ObjPannel = base.transform.parent.transform.gameObject;
            }
            // 0x7d is 125 per row above a base of 160. With 4 elements and the party pet at list
            // index 1, order is 3 and the panel springs to y = 160 + 2 × 125 = 410.
            Vector3 pos = new Vector3(0f, (float)(160 + ((this.IndexcheckParty - 1) * 0x7d)), 0f);
            SpringPanel.Begin(this.m_ObjPannel, pos, 5f);
        }
    }

    private string GetpetName(Pet InPetitem)
    {
        // As a side effect, a bear_1 pet whose property is still NONE is given the HP property
        // before its name is looked up.
        if ((InPetitem.m_ePetProperty == ePetProperty.NONE) && (InPetitem.Ui_Prefabe_Name == "bear_1"))
        {
            InPetitem.m_ePetProperty = ePetProperty.HP;
        }
        // Names come from three CSV tables, chosen by prefab name and indexed from 1. An unknown
        // prefab name yields "....".
        switch (InPetitem.Ui_Prefabe_Name)
        {
            case "wolf_1":
                return DHGlobal.s_ScriptCSVPool.PetNamAtkTable[1].strPetName;
            case "lion_1":
                return DHGlobal.s_ScriptCSVPool.PetNamAtkTable[2].strPetName;
            case "eagle_1":
                return DHGlobal.s_ScriptCSVPool.PetNamAtkTable[3].strPetName;
            case "boar_1":
                return DHGlobal.s_ScriptCSVPool.PetNamAtkTable[4].strPetName;
            case "tyannosaurus_1":
                return DHGlobal.s_ScriptCSVPool.PetNamAtkTable[5].strPetName;
            case "wolf_saddle":
                return DHGlobal.s_ScriptCSVPool.PetNamAtkTable[6].strPetName;
            case "tiger_saddle":
                return DHGlobal.s_ScriptCSVPool.PetNamAtkTable[7].strPetName;
            case "boar_saddle":
                return DHGlobal.s_ScriptCSVPool.PetNamAtkTable[8].strPetName;
            case "fox_1":
                return DHGlobal.s_ScriptCSVPool.PetNameDefTable[1].strPetName;
            case "goat_1":
                return DHGlobal.s_ScriptCSVPool.PetNameDefTable[2].strPetName;
            case "crow_1":
                return DHGlobal.s_ScriptCSVPool.PetNameDefTable[3].strPetName;
            case "owl_1":
                return DHGlobal.s_ScriptCSVPool.PetNameDefTable[4].strPetName;
            case "spinosaurus_1":
                return DHGlobal.s_ScriptCSVPool.PetNameDefTable[5].strPetName;
            case "bear_1":
                return DHGlobal.s_ScriptCSVPool.PetNameHpTable[1].strPetName;
            case "rino_1":
                return DHGlobal.s_ScriptCSVPool.PetNameHpTable[2].strPetName;
            case "crocodile_1":
                return DHGlobal.s_ScriptCSVPool.PetNameHpTable[3].strPetName;
            case "stag_1":
                return DHGlobal.s_ScriptCSVPool.PetNameHpTable[4].strPetName;
            case "velociraptor_1":
                return DHGlobal.s_ScriptCSVPool.PetNameHpTable[5].strPetName;
            case "rhino_saddle":
                return DHGlobal.s_ScriptCSVPool.PetNameHpTable[6].strPetName;
            case "horse_saddle":
                return DHGlobal.s_ScriptCSVPool.PetNameHpTable[7].strPetName;
        }
        return "....";
    }

    public override void OnSendPetList(Pet InPetitem, int index)
    {
        GameObject item = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PetElement"), Vector3.zero, Quaternion.identity);
        item.GetComponent<DHPetItem>().m_Img.spriteName = InPetitem.Ui_Prefabe_Name;
        item.GetComponent<DHPetItem>().m_uiContent.text = this.GetpetName(InPetitem);
        item.GetComponent<DHPetItem>().m_modelPath = InPetitem.Ui_Prefabe_Name;
        item.GetComponent<DHPetItem>().GUIID = index;
        item.GetComponent<DHPetItem>().m_Pet = InPetitem;
        item.GetComponent<DHPetItem>().Index = index;
        // OnSetUIGridList later reads this party marker to find the party pet.
        item.GetComponent<DHPetItem>().m_PartyOn.enabled = InPetitem.bSelectedParty;
        item.GetComponent<DHPetItem>().m_uiLv.text = "Lv." + InPetitem.LV.ToString();
        item.GetComponent<DHPetItem>().m_uiAtk.text = InPetitem.BasicAtk.ToString();
        item.GetComponent<DHPetItem>().m_uiDef.text = InPetitem.BasicDef.ToString();
        item.GetComponent<DHPetItem>().m_uiHp.text = InPetitem.Pet_Health.ToString();
        item.GetComponent<DHPetItem>().m_sprNew.enabled = InPetitem.bnew;
        if (this.Item_uiPetList == null)
        {
            this.Item_uiPetList = new List<GameObject>();
        }
        this.Item_uiPetList.Add(item);
        // The auto-click starts once the element count matches PetStoreSlot, and also whenever
        // index is 0 or less. With several pets the coroutine can therefore be started twice in
        // one rebuild.
        if ((this.Item_uiPetList.Count == SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count) || (index <= 0))
        {
            base.StartCoroutine("OnAutoClick");
        }
    }
    private IEnumerator OnAutoClick()
    {
        // The wait lets the rest of OnSetUIGridList run in this frame, so every element exists and
        // is parented before a button is pressed.
        yield return new WaitForEndOfFrame();
        bool mWorking = false;
        int nCount = this.Item_uiPetList.Count;
        int i = 0;
        while (i < nCount)
        {
            // The element of each party pet is pressed. When no pet is in the party, element 0 is
            // pressed; it exists because the coroutine is only started after an element was added.
            if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].bSelectedParty)
            {
                this.Item_uiPetList[i].GetComponent<DHPetItem>().OnShowInfoCharacterPushBTN();
                mWorking = true;
            }
            i++;
        }
        if (!mWorking)
        {
            this.Item_uiPetList[0].GetComponent<DHPetItem>().OnShowInfoCharacterPushBTN();
        }
    }
}
