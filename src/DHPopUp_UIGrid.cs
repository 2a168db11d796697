/*
 * Fills an inventory popup for one bag item and lets it be sold. OnSHowInfomation stores the part
 * and slot index, then OnWarriorInfo reads that item, compares its main stat with the worn item of
 * the same part, and colours the required level against PlayerLv. OnSellPart_UIGrid reuses the
 * stored part and index, so a show call has to come first. OnEnterance and OnExitDestory add and
 * remove the same three event names, which must stay paired.
 */
using UnityEngine;

using DungeonDLL;

public partial class DHPopUp_UIGrid : DHPopUpBase, ISoundMessage
{
	public UILabel m_uiZone;
	public UISprite m_ClassImage;
	public UISprite m_StrongBG;

	public Transform PupupAnimFix;

    protected override void OnExitDestory()
    {
        LVEventListener.RemoveListener("OnSellPart_UIGrid", this);
        LVEventListener.RemoveListener("OnAttachPartsToSlot", this);

        LVEventListener.RemoveListener("OnMakeStrong_UIGrid", this);
    }

    protected override  void OnEnterance()
    {
        LVEventListener.AddListener("OnSellPart_UIGrid", this);
        LVEventListener.AddListener("OnAttachPartsToSlot", this);

        LVEventListener.AddListener("OnMakeStrong_UIGrid", this);
    }

    protected override void OnAnimScale()
    {
        PupupAnimFix.localScale = Vector3.one;
    }

	public override void OnSHowInfomation(eParts InParts, int ilv)
    {
		eCurrentParts = InParts;
        iCurrentSlot_Index = ilv;
        OnWarriorInfo(InParts, ilv);
    }

    /// <summary>
    /// Fills the popup for the bag item at iLv of InParts (shown for either hero), with the
    /// difference of its main stat to the worn item of that part and the level it needs.
    /// </summary>
    protected override void OnWarriorInfo(eParts InParts, int iLv)
    {
        System.Collections.Generic.List<PartsItem> list = DHInventory_Manager.GetSlotList(InParts);
        // An index outside the bag list leaves the popup unchanged instead of throwing.
        if (list == null || iLv < 0 || iLv >= list.Count)
            return;
        PartsItem item = list[iLv];
        OnSliderGaugeInfo(eUpgradeFrom.UIGRID, InParts, iLv);
        uilabel_Selltxt.text = InvenText.GetList(eTXT.SELL);
        uilabel_Equiptxt.text = InvenText.GetList(eTXT.EQUIP);
        float fMain = ShowPartInfo(InParts, item);
        string code = DHInventory_Manager.PartCode(InParts);
        float fWorn = 0f;
        // With no worn item of this part, fWorn stays 0, so any positive stat on the bag item
        // shows as a green gain.
        if (m_InventoryMananer.GetSlotIndex(code) > 0)
        {
            // Weapons always compare attack. Rings and wings compare attack only when attack plus
            // its GY bonus exceeds defence plus its GY bonus, so a tie compares defence. Every
            // other part compares defence.
            bool bAtk = InParts == eParts.WEAPON || ((InParts == eParts.RING || InParts == eParts.WING) && item.Item_Atk + item.fAtk_GY > item.Item_Def + item.fDef_GY);
            fWorn = bAtk ? m_InventoryMananer.GetSlotFloat(code, "Atk", "atk") + m_InventoryMananer.GetSlotFloat(code, "Atk_GY", "atk_gy")
                : m_InventoryMananer.GetSlotFloat(code, "Def", "def") + m_InventoryMananer.GetSlotFloat(code, "Def_GY", "def_gy");
        }
        drawValueUpDown(fWorn, fMain);
        m_ClassImage.spriteName = DHReInforce.GetStrClass(item.item_Grade);
        m_uiZone.text = "[FFFFFF]" + item.iZone + "[FFCC00]   " + InvenText.GetList(eTXT.ZONE);
        showEquipmentAttachLv(item.iEquipLimitLV);
    }

    void OnSellPart_UIGrid()
    {
		// Posts the button press first, then hands the sale to the DHInventoryPopup_Manager on the
		// parent; without that component on the parent the call throws.
		OnSendMessageToEventProcess( DHPlayerEvent.Type.BUTTON_PRESS);

		// 이 파츠를 팔 것이냐..
		transform.parent.GetComponent<DHInventoryPopup_Manager>().SetSellingEquipMent(eCurrentParts, iCurrentSlot_Index);
    }

	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
    	Noti_Player message = new Noti_Player();
		message.player = gameObject;
		message.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", message);
	}

	void drawValueUpDown(float InfPrefabeValue, float InfArrStoreValue)
	{
		int viewValue = 0;
		// The floats are compared exactly, so worn 10.0 against bag 10.4 takes the green branch
		// and shows "0", because the cast below truncates.
		if(InfPrefabeValue == InfArrStoreValue)       // 동일 할 때.
		{
			uilbel_LvDifference.color = Color.gray;
			uilbel_LvDifference.text = "0";
			m_ArrowUp_Down.spriteName = "same";
			m_ArrowUp_Down.width = 28;
			m_ArrowUp_Down.height = 16;
		}
		else if(InfPrefabeValue < InfArrStoreValue) // 보유 레벨이 높을 때.
		{
			uilbel_LvDifference.color = Color.green;
			// The difference is truncated toward zero; for example, worn 12.7 and bag 15.2 show 2.
			viewValue = (int)(InfArrStoreValue - InfPrefabeValue);
			uilbel_LvDifference.text = viewValue.ToString();
			m_ArrowUp_Down.spriteName = "green_point";
			m_ArrowUp_Down.MakePixelPerfect();
		}
		else                                        // 보유 레벨이 낮을 때.
		{
			uilbel_LvDifference.color = Color.red;
			viewValue = (int)(InfPrefabeValue - InfArrStoreValue);
			uilbel_LvDifference.text = viewValue.ToString();
			m_ArrowUp_Down.spriteName = "red_point";
			m_ArrowUp_Down.MakePixelPerfect();
		}
	}

	void showEquipmentAttachLv(int InLmimitEquipLv)
	{
		// A player level exactly equal to the limit counts as met and shows green.
		if(PlayerLv >= InLmimitEquipLv)
		{
			uilabel_LimitLv.color = new Color(0.0f, 1.0f, 0.0f);
		}
		else
		{
			uilabel_LimitLv.color = new Color(1.0f, 0.0f, 0.0f);
		}

		uilabel_LimitLv.text = InvenText.GetList(eTXT.NEED_LV) + InLmimitEquipLv;
	}
}
