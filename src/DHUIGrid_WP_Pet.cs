/*
 * Lists every acquired weapon in a pet grid and compares each one with the weapon attack of the
 * currently selected pet. Awake subscribes to the "OnRefreshWPInfo" notification so the grid can
 * rebuild through PetOnRefresh, and OnDestoryExit removes that subscription. Sub_Initialize stores
 * the selected pet's weapon attack in fAtk, and OnSendDataPoint uses it to choose each card's
 * arrow.
 */
using DungeonDLL;
using UnityEngine;

public class DHUIGrid_WP_Pet : DHUIGridPetBase
{
	private void Awake()
	{
		DHNotificationCenter.instance.AddObserver(this, OnRefreshWPInfo, "OnRefreshWPInfo");
	}

	protected override void OnDestoryExit()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnRefreshWPInfo");
	}

	protected override void OnStart()
	{
	}

	private void OnRefreshWPInfo(object n)
	{
		PetOnRefresh();
	}

	protected override void Sub_Initialize()
	{
		// The last pet whose order_Id matches the selected id wins. If none matches, fAtk keeps
		// its earlier value.
		foreach (Pet item in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
		{
			if (item.order_Id == SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID)
			{
				fAtk = item.ItemWP_Atk;
			}
		}
	}

	public override void OnSetUIGridList()
	{
		// There is no reinforcement filter and no display cap here, so every acquired weapon gets
		// a card.
		foreach (PartsItem slotPartItem_WP in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP)
		{
			int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.IndexOf(slotPartItem_WP);
			OnSendDataPoint(slotPartItem_WP, index);
		}
	}

	public override void OnSendDataPoint(PartsItem item, int index)
	{
		int item_Index = item.Item_Index;
		GameObject sprtBG = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PetItem"), Vector3.zero, Quaternion.identity);
		sprtBG.GetComponent<DHItem_Pet>().m_Def.enabled = false;
		sprtBG.GetComponent<DHItem_Pet>().m_Atk.text = item.Item_Atk.ToString();
		// The arrow compares the card with the pet's current weapon. With fAtk 20, an item with 25
		// attack gets green, 15 gets red and 20 gets no sprite.
		if (fAtk < item.Item_Atk)
		{
			sprtBG.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = "green_point";
		}
		else if (fAtk > item.Item_Atk)
		{
			sprtBG.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = "red_point";
		}
		else
		{
			sprtBG.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = string.Empty;
		}
		// The index comes from IndexOf on this same list, so this reads the item's own check flag.
		sprtBG.GetComponent<DHItem_Pet>().m_sprCheckIn.enabled = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[index].bCheck;
		sprtBG.GetComponent<DHItem_Pet>().m_Parts = item.InPart;
		sprtBG.GetComponent<DHItem_Pet>().m_ListSlotIndex = index;
		// item_Index indexes the CSV tables directly, here and in the name below, so it must be a
		// valid row. The defence text is filled even though the label was hidden above.
		sprtBG.GetComponent<DHItem_Pet>().m_Def.text = DHGlobal.s_ScriptCSVPool.ItemWP[item_Index].fDef.ToString();
		if (m_PetManager == null)
		{
			// OnCheckedFirst must set m_PetManager before GetAtals is called on the next line.
			OnCheckedFirst();
		}
		sprtBG.GetComponent<DHItem_Pet>().m_Img.atlas = m_PetManager.GetAtals(0);
		sprtBG.GetComponent<DHItem_Pet>().m_Img.spriteName = item.Item_Name;
		sprtBG.GetComponent<DHItem_Pet>().m_Lv.text = "Lv";
		sprtBG.GetComponent<DHItem_Pet>().m_LvSprite.spriteName = DHReInforce.GetStrClass(item.item_Grade);
		sprtBG.GetComponent<DHItem_Pet>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(item.item_Grade);
		// The name is the CSV content name followed by the weapon suffix from row 1 of
		// ItemNameEndPoint.
		sprtBG.GetComponent<DHItem_Pet>().m_ContentName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[item_Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].weapon;
		sprtBG.GetComponent<DHItem_Pet>().m_new.enabled = item.bNewOne;
		sprtBG.GetComponent<DHItem_Pet>().m_PartsItem = item;
		sprtBG.GetComponent<DHItem_Pet>().m_smallExplain.text = "Dmg";
		// On pet cards the state value is a sprite resized to 22 by 62 rather than text.
		sprtBG.GetComponent<DHItem_Pet>().m_StateVale.spriteName = "damage";
		sprtBG.GetComponent<DHItem_Pet>().m_StateVale.width = 22;
		sprtBG.GetComponent<DHItem_Pet>().m_StateVale.height = 62;
		sprtBG.transform.parent = m_grid.transform;
		sprtBG.transform.localScale = Vector3.one;
		sprtBG.transform.localPosition = Vector3.zero;
		sprtBG.transform.localRotation = Quaternion.identity;
		sprtBG.layer = m_grid.transform.parent.gameObject.layer;
		m_grid.repositionNow = true;
		m_PanelDragger.ResetPosition();
	}
}
