/*
 * Fills the equipment sell-confirmation popup for one item chosen from the inventory.
 * OnSellEquipmentReceiceInfo takes a part type and an index and sets the atlas and the localized
 * OK and title texts. It then picks that part's list in the global acquired slot list and copies
 * the item's sprite name, grade background, name-plus-message text and price into the labels. The
 * inventory manager and text loader both come from m_objInventoryManager, fetched in Start or on
 * first use.
 */
using UnityEngine;
public class DHPopUp_SellEquipment : MonoBehaviour
{
    public UILabel m_Title;
    
    public UISprite m_SellingImg;
    public UISprite m_BgColorOfLevel;// 장비 등급에 따른 배경 색을 표시합니다.
    public UILabel m_SellingtxtPrice;
    public UILabel m_SellingEquipment;// 이 장비를 판매하면 XX골드를 받게 됩니다.
    public UILabel m_OK;

    protected DHLoadInventroyText InvenText;
    /// <summary>
    /// Must be set in the Inspector: both the inventory manager and the text loader are read as
    /// components of this one object.
    /// </summary>
    public GameObject m_objInventoryManager;
    protected DHInventory_Manager m_InventoryMananer;

    void Start()
    {
        // Cached here; OnSellEquipmentReceiceInfo repeats these lookups if they are still null.
        m_InventoryMananer = m_objInventoryManager.GetComponent<DHInventory_Manager>();
        InvenText = m_objInventoryManager.GetComponent<DHLoadInventroyText>();
    }

    public void OnSellEquipmentReceiceInfo(eParts InParts,int iCurrentID)
    {
        int iPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // Fallback lookups for when this method runs before Start, for instance when the popup is
        // activated and filled in the same frame.
        if (m_InventoryMananer == null)
        {
            m_InventoryMananer = m_objInventoryManager.GetComponent<DHInventory_Manager>();
        }
        if (InvenText == null)
        {
            InvenText = m_objInventoryManager.GetComponent<DHLoadInventroyText>();
        }
            
        
        // The atlas comes from the manager by the part's integer value and is set before any
        // spriteName below, so the item sprite is looked up in that part's atlas.
        m_SellingImg.atlas = m_InventoryMananer.GetAtals((int)InParts);
        m_OK.text = InvenText.GetList(eTXT.OK);
        m_Title.text = InvenText.GetList(eTXT.SELL);

        // Each case reads the item at iCurrentID from the list for that part; an index past the
        // list's end throws, and a part with no case leaves the image, grade background, message
        // and price as they were from the previous call.
        switch (InParts)
        {
            // For example, HELMET with iCurrentID 3 reads SlotPartItem_Helmet[3]; its Item_Name
            // becomes the sprite name and a Price of 150 shows as "+150".
            case eParts.HELMET:
                m_SellingImg.spriteName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentID].Item_Name.ToString();
                // The grade is turned into a background sprite name by
                // DHReInforce.GetSprClassName, called with false in every case here.
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentID].item_Grade, false);
                // The message is the item's display name in square brackets followed by the
                // localized sell message, with no line break for this part.
                m_SellingEquipment.text = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentID].Item_Name_Content.ToString() + "]" +

                    InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text = "+" +
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentID].Price.ToString(); break;

            // SHOULDER reads the list spelled SlotPartItem_Soulder.
            case eParts.SHOULDER:
                m_SellingImg.spriteName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentID].Item_Name.ToString();
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentID].item_Grade, false);
                m_SellingEquipment.text = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentID].Item_Name_Content.ToString() + "]" +
                    InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text = "+" +
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentID].Price.ToString(); break;

            case eParts.WEAPON:
                // WEAPON and the cases below set the grade background before the sprite name; the
                // two sprites are independent, so this order has no effect.
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentID].Item_Name.ToString();
                m_SellingEquipment.text = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentID].Item_Name_Content.ToString() + "]" +
                    InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text = "+" +
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentID].Price.ToString(); break;

            // ARMOR is served from SlotPartItem_Pants, so armor indices refer to positions in that
            // list.
            case eParts.ARMOR:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentID].Item_Name.ToString();
                m_SellingEquipment.text = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentID].Item_Name_Content.ToString() + "]" +
                    InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text = "+" +
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentID].Price.ToString(); break;

            // NECKLARE reads SlotPartItem_Necklare; like the cases above, it joins name and
            // message without a break.
            case eParts.NECKLARE:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentID].Item_Name.ToString();
                m_SellingEquipment.text = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentID].Item_Name_Content.ToString() + "]" +
                   InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text = "+" +
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentID].Price.ToString(); break;

            case eParts.RING:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentID].Item_Name.ToString();
                // RING puts one newline between the bracketed name and the message, so the message
                // starts on a second line.
                m_SellingEquipment.text = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentID].Item_Name_Content.ToString() + "]\n" +
                    InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text = "+" +
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentID].Price.ToString(); break;

            // SHIELD follows the same pattern with SlotPartItem_Shield and no line break.
            case eParts.SHIELD:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentID].Item_Name.ToString();
                m_SellingEquipment.text = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentID].Item_Name_Content.ToString() + "]" +
                   InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text = "+" +
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentID].Price.ToString(); break;

            case eParts.FOOT:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentID].Item_Name.ToString();
                // FOOT and WING add two newlines, leaving a blank line between the name and the
                // message.
                m_SellingEquipment.text = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentID].Item_Name_Content.ToString() + "]\n\n" +
                    InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text = "+" +
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentID].Price.ToString(); break;

            case eParts.WING:
                // WING reads SlotPartItem_Wing; its price label gets the same "+" prefix as every
                // other case.
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentID].Item_Name.ToString();
                m_SellingEquipment.text = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentID].Item_Name_Content.ToString() + "]\n\n" +
                    InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text = "+" +
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentID].Price.ToString(); break;
        }
    }// OnSellEquipmentReceiceInfo()  인벤토리 선택한 장비 팔때 주는 정보를 보여줍니다.
}// class DHPopUp_SellEquipment
