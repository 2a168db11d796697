/*
 * Fills the pet sell-confirmation popup from a Pet: its sprite, a four-line stat summary, the sale
 * price and localized texts. The DHPetStoreLoadText source is taken from the parent transform in
 * Start, or in OnSellPetInfo if that runs first.
 */
using UnityEngine;
using DungeonDLL;

public class DHPopUp_SellPet : MonoBehaviour
{
    public UISprite m_SellingImg;
    public UILabel m_SellPetInfo;
    public UILabel m_UIAreYouSellMsg;
    public UILabel m_SellPrice;
    public UILabel m_Title;
    protected DHPetStoreLoadText InvenText;
    public UILabel m_Ok;

    void Start()
    {
        Debug.Log("InvenText:" + InvenText);

        if (InvenText == null)
        {
            InvenText = transform.parent.transform.GetComponent<DHPetStoreLoadText>();
        }

        Debug.Log("InvenText:" + InvenText);
    }

    public void OnSellPetInfo(Pet InPet)
    {
        Debug.Log("InvenText:" + InvenText);

        if (InvenText == null)
        {
            InvenText = transform.parent.GetComponent<DHPetStoreLoadText>();
        }
        
        m_SellingImg.spriteName = InPet.Ui_Prefabe_Name.ToString();

        // Each stat line adds item bonuses to the base: for example, BasicAtk 10 and ItemWP_Atk 5
        // show as 15, while defense and health each sum four fields. The spaces after each label
        // pad the numbers into place.
        m_SellPetInfo.text =
            InvenText.GetList(ePetStore.LV) + "    " + InPet.LV + "\n"
            + InvenText.GetList(ePetStore.ATK) + " " + (InPet.BasicAtk + InPet.ItemWP_Atk) + "\n"
            + InvenText.GetList(ePetStore.DEF) + "   " + (InPet.BasicDef + InPet.ItemNecklare_Def + InPet.ItemRing_Def + InPet.ItemShield_Def) + "\n"
            + InvenText.GetList(ePetStore.HEALTH) + "    " + (InPet.Pet_Health + InPet.Item_Ring_HP + InPet.Item_SD_HP + InPet.Item_Neck_HP);

        m_UIAreYouSellMsg.text = InvenText.GetList(ePetStore.DO_YOU_WANT_SELL);
        // The price label shows Selling_NeedCoin with no prefix.
        m_SellPrice.text = InPet.Selling_NeedCoin.ToString();
        m_Title.text = InvenText.GetList(ePetStore.SELL_TITLE);
        m_Ok.text = InvenText.GetList(ePetStore.OK);
    }
}// class DHPopUp_SellPet
