/*
 * Totals the prices of acquired items across nine equipment slot lists held by the DHGlobal
 * singleton, then shows that total in a popup. OnShowUI reads the sell_type preference to choose
 * between summing every item and summing only items whose bCheck flag is set. Both paths reset
 * TotalPrice, fill it, and store it in TPlayerPrefs under tempsell before the labels are written.
 */
using UnityEngine;

public class DHAllSlotItemSell : MonoBehaviour {
	public UILabel m_uiContent;
	public UILabel m_uiTitle;
	public UILabel m_uiOK;
	public UILabel m_uiPrice;
	/// <summary>
	/// Running sum shared by both calculate methods and read by OnShowUI; it holds a current value
	/// only right after one of them runs.
	/// </summary>
	int TotalPrice=0 ;
	void OnEnable()
	{
	}



	void Start () {
		
	}

	/// <summary>
	/// Adds the Price of every item in the Helmet, Foot, Wing, Necklare, Pants, Ring, Shield,
	/// Soulder and WP lists, ignoring any selection.
	/// </summary>
	void OnCalcualteAll()
	{
		int nIndex = (int)DHGlobal.g_CurrentPlayerIndex;

		// Reset first, otherwise a second popup would add onto the previous total.
		TotalPrice =0;

		// Each slot is summed in its own loop; an empty list adds nothing, so with no items at all
		// the total stays 0.
		int nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Count;
		for (int i=0;i<nCount;i++)
		{
			TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[i].Price;
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Count;
		for (int i=0;i<nCount;i++)
		{
			TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[i].Price;
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Count;
		for (int i=0;i<nCount;i++)
		{
			TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[i].Price;
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Count;
		for (int i=0;i<nCount;i++)
		{
			TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[i].Price;
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Count;
		for (int i=0;i<nCount;i++)
		{
			TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[i].Price;
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Count;
		for (int i=0;i<nCount;i++)
		{
			TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[i].Price;
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Count;
		for (int i=0;i<nCount;i++)
		{
			TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[i].Price;
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Count;
		for (int i=0;i<nCount;i++)
		{
			TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[i].Price;
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Count;
		for (int i=0;i<nCount;i++)
		{
			TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[i].Price;
		}
		
		// Stores the total under tempsell, overwriting any earlier value.
		TPlayerPrefs.SetInt ("tempsell",TotalPrice );
	}


	/// <summary>
	/// Walks the same nine lists in the same order, but only items with bCheck true count. Example:
	/// helmets priced 100 and 50 with only the 50 checked, plus a checked ring at 30, give 80 here
	/// versus 180 from OnCalcualteAll.
	/// </summary>
	void OnCalcualteSelected()
	{
		int nIndex = (int)DHGlobal.g_CurrentPlayerIndex;
		
		TotalPrice =0;
		
		int nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Count;
		for (int i=0;i<nCount;i++)
		{
			if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[i].bCheck) {
				TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet [i].Price;
			}
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Count;
		for (int i=0;i<nCount;i++)
		{
			if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[i].bCheck) {
				TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot [i].Price;
			}
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Count;
		for (int i=0;i<nCount;i++)
		{
			if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[i].bCheck) {
				TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing [i].Price;
			}
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Count;
		for (int i=0;i<nCount;i++)
		{
			if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[i].bCheck) {
				TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare [i].Price;
			}
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Count;
		for (int i=0;i<nCount;i++)
		{
			if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[i].bCheck) {
				TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants [i].Price;
			}
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Count;
		for (int i=0;i<nCount;i++)
		{
			if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[i].bCheck) {
				TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring [i].Price;
			}
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Count;
		for (int i=0;i<nCount;i++)
		{
			if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[i].bCheck) {
				TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield [i].Price;
			}
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Count;
		for (int i=0;i<nCount;i++)
		{
			if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[i].bCheck) {
				TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder [i].Price;
			}
		}
		
		nCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Count;
		for (int i=0;i<nCount;i++)
		{
			if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[i].bCheck) {
				TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP [i].Price;
			}
		}
		
		// Writes to the same tempsell key, so whichever mode ran last decides the stored value.
		TPlayerPrefs.SetInt ("tempsell",TotalPrice );
		
		
	}

	    
	void Update ()
	{
	}

	/// <summary>
	/// Entry point for the popup: it computes the total before setting the labels, so the price
	/// label never shows a sum left from an earlier call. When sell_type is missing it defaults to
	/// false and the all-items total is used; true selects only checked items.
	/// </summary>
	public void OnShowUI(string InTitle, string InContent, string InOk, string InTotal,int type=1)
	{
		if (!TPlayerPrefs.GetBool ("sell_type", false)) {
			OnCalcualteAll();
		}
		else
		{
			OnCalcualteSelected();
		}
		m_uiContent.text = InContent;
		m_uiTitle.text = InTitle;
		m_uiOK.text = InOk;
		// Shows the raw integer total with no formatting, for example 180 becomes "180".
		m_uiPrice.text = TotalPrice.ToString();


	}
}
