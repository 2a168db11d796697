using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Base for gear detail pop-ups. Subclasses override the empty virtual hooks; this class only wires
/// up managers and keeps the selected slot state.
/// </summary>
public class DHPopUpBase : MonoBehaviour 
{
	protected GameObject m_ObjInventoryMananer;		//인벤토리 메니저를 찾아올 객체.
	public DHInventory_Manager m_InventoryMananer;	//장비 데이터 소유자 인벤토리 메니져.
	protected DHLoadInventroyText InvenText;		//DB 데이터 로드 스크립트(장비들 데이터들이 다 들어가 있음).

	public UILabel uilabel_AtkSpeed;		//공속 레이블
	public UILabel uilabel_MoveSpeed;		//이동속도 레이블

	public UILabel uilabel_EquipName;		//장비 이름 레이블
	public UILabel uilabel_StateVale;		//스탯 수치 레이블

	public UILabel uilabel_lv;				//장비에 현재 레벨 레이블
	public UILabel uilabel_def;				//장비에 현재 방어력 레이블
	public UILabel uilabel_atk;				//장비에 현재 공격력 레이블
	public UILabel uilabel_life;			//장비에 현재 생명력 레이블
	public UILabel uilabel_criti_dmg;		//장비에 현재 치명타 피해 레이블
	public UILabel uilabel_criti_ratio;		//장비에 현재 치명타 확률 레이블
	public UILabel uilabel_Recovery;		//장비에 현재 회복력 레이블
	
	public UILabel uilbel_LvDifference;		//현재 착용중인 장비 레벨와 선택한 장비의 차이를 보여줌(예시 레벨 +20)

	public UILabel uilabel_Poweruptxt;		//강화 버튼 텍스트 레이블
	public UILabel uilabel_Selltxt;			//판매 버튼 텍스트 레이블
	public UILabel uilabel_Equiptxt;		//장착 버튼 텍스트 레이블

	public UILabel uilabel_OptionChange;	//옵션 변경 텍스트 레이블
	public UILabel uilabel_LimitLv;			//레벨 제한 레이블
 
	public GameObject objStrongUp;			//강화 버튼
	public GameObject objOptionChange;		//옵션 변경 버튼

	public UISprite m_MainSprite;			//디테일 팝업의 메인 이미지
	public UISprite m_ArrowUp_Down;			//레벨이 높은지 낮은지 표시해주는 이미지
	public UISprite m_ColorOfLevelBG;		//디테일 팝업 배경에 을 바꿔주는 이미지

	public eParts eCurrentParts;			//현재 어느 부위 창인지 알려주는 값.

	protected int iCurrentSlot_Index;				//슬롯인덱스(장비창에서 몇 번째 슬롯인지 알려줌).
	protected string sprNameBase;					//프레임 스프라이트
	protected eUpgradeFrom eSelected_eUpgradeFrom;	//어떤 장비창인지 알려줌
    protected eParts eSelected_eParts;				//어떤 부위인지 알려줌.
	protected int iSelected_num;					//몇 번째 칸 정보인지 알려줌.
	protected int PlayerLv;

    void OnDestroy()
    {
        OnExitDestory();
    }

	void OnEnable()
	{
		// Lookup runs only while InvenText is null, so re-enabling the pop-up reuses the cached
		// components. If no object carries the "UIManager" tag, the GetComponent call throws.
		if(InvenText == null)
		{
			m_ObjInventoryMananer = GameObject.FindGameObjectWithTag("UIManager");
			InvenText = m_ObjInventoryMananer.GetComponent<DHLoadInventroyText>();
			m_InventoryMananer = m_ObjInventoryMananer.GetComponent<DHInventory_Manager>();
		}
        // Player level is re-read on every enable, so it follows the current player index even
        // when the pop-up is reused.
        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		// The scale animation hook fires half a second after enabling. If the object is disabled
		// before then, Unity's Invoke does not run it.
		Invoke("OnAnimScale", 0.5f);
	}

	protected virtual void OnAnimScale()
	{
	}

	/// <summary>
	/// Number of weapon kinds shown in the detail pop-up. The pet base sets 2.
	/// </summary>
	protected int iMAX = 4;		//디테일 팝업에서 장비 무기 종류의 개수
	/// <summary>
	/// OnEnable runs before Start, so the manager references are already set when OnEnterance runs.
	/// </summary>
	void Start () 
	{
		OnEnterance();
	}
	
	/// <summary>
	/// Subclasses that override this should call the base version, or the selected source, part and
	/// slot number are not stored.
	/// </summary>
	protected virtual void OnSliderGaugeInfo(eUpgradeFrom IneUpgradeFrom, eParts InePart, int Num)
	{
		eSelected_eUpgradeFrom = IneUpgradeFrom;
		eSelected_eParts = InePart;
		iSelected_num = Num;
	}

	protected virtual void OnShowButtonState()
	{
	}

	protected virtual void OnExitDestory()
	{
	}

	protected virtual void OnEnterance()
	{
	}

	public virtual void OnSHowInfomation(eParts InParts, int ilv)
	{
	}
	
	protected virtual void OnWarriorInfo(eParts InParts, int iLv)
	{
	}

	protected virtual void OnWarriorDetach(eParts InParts)
	{
	}

	protected virtual void OnOtherPlayersDetach(eParts InParts)
	{
	}

	protected virtual void OnFemaleArcherInfo(eParts InParts, int iLv)
	{
	}

	protected virtual void OnWarlockInfo(eParts InParts, int iLv)
	{
	}

	protected virtual void OnUIGridInfo(eParts InParts, int iLv, int currentPlayerOrder)
	{
	}

	protected virtual void OnSlotInfo(eParts InParts, int iLv, int currentPlayerOrder)
	{
	}

	protected virtual void OnSlotInfo_Players(eParts InParts, int iLv, int currentPlayerOrder)
	{
	}

	protected virtual void OnPlayersReinforceDone(eParts InParts, int iLv, bool InIsSpecialUpGrade, string InOk)
	{
	}

	protected virtual void OnWarriorReinforceDone(eParts InParts, int iLv, bool InIsSpecialUpGrade, string InOk)
	{
	}
	
	protected virtual void ReFreshSelectedUIGrid()
	{
	}
	
	protected virtual void OnAttachPartsToSlot_Warrior()
	{
	}

	protected virtual void OnAttachPartsToSlot_Players()
	{
	}

	protected virtual void OnAttachPartsToSlot()
	{
	}
	
	/// <summary>
	/// Maps an item grade to the background sprite name. Any grade outside C, B, A and S falls back
	/// to the empty ring sprite.
	/// </summary>
	protected virtual string strNameOfColorLevelBG(eItemClass InClss)
	{
		switch(InClss)
		{
		case eItemClass.C:
			return "ClassC";
		case eItemClass.B:
			return "ClassB";
		case eItemClass.A:
			return "ClassA";
		case eItemClass.S:
			return "ClassS";
		}
		
		return "inven_ring_empty";
	}

	/// <summary>
	/// The warrior's worn item of a part, read from its "W_&lt;code&gt;_*" keys (the gem count from
	/// "CN_&lt;code&gt;_GY"), the keys TPlayerPrefs and DHGlobal save for the warrior.
	/// </summary>
	protected static PartsItem LoadWarriorPart(eParts InPart, string code)
	{
		string key = "W_" + code + "_";
		PartsItem item = new PartsItem();
		item.InPart = InPart;
		item.Item_Index = TPlayerPrefs.GetInt(key + "Index", 0);
		item.Item_StrongLv = TPlayerPrefs.GetInt(key + "StrongLV", 0);
		item.Item_Atk = TPlayerPrefs.GetFloat(key + "Atk", 0f);
		item.Item_Def = TPlayerPrefs.GetFloat(key + "Def", 0f);
		item.Item_CriDamageRatio = TPlayerPrefs.GetFloat(key + "cri_dmg", 0f);
		item.Item_CritiRatio = TPlayerPrefs.GetFloat(key + "cri_ratio", 0f);
		item.Item_Name = TPlayerPrefs.GetString(key + "ItemName", string.Empty);
		item.Item_EquipValue = TPlayerPrefs.GetFloat(key + "EValue", 0f);
		item.Item_Name_Content = TPlayerPrefs.GetString(key + "CTName", string.Empty);
		item.item_Grade = (eItemClass)TPlayerPrefs.GetInt(key + "Grade", 0);
		item.PowerUp = TPlayerPrefs.GetFloat(key + "P", 0f);
		item.Price = TPlayerPrefs.GetInt(key + "Price", 0);
		item.iNeedExp = TPlayerPrefs.GetInt(key + "Exp", 0);
		item.Item_AddHP = TPlayerPrefs.GetFloat(key + "HPAdd", 0f);
		item.fRecoveryHp = TPlayerPrefs.GetFloat(key + "GetBackHp", 0f);
		item.iEquipLimitLV = TPlayerPrefs.GetInt(key + "LimitLv", 0);
		item.iZone = TPlayerPrefs.GetInt(key + "ZONE", 0);
		item.iAddExp = TPlayerPrefs.GetInt(key + "AddExp", 0);
		item.fAtkSpeed = TPlayerPrefs.GetFloat(key + "Atk_spd", 0f);
		item.fMoveSpeed = TPlayerPrefs.GetFloat(key + "Mv_spd", 0f);
		item.fAtk_GY = TPlayerPrefs.GetFloat(key + "Atk_GY", 0f);
		item.fDef_GY = TPlayerPrefs.GetFloat(key + "Def_GY", 0f);
		item.iCN_GY = TPlayerPrefs.GetInt("CN_" + code + "_GY", 0);
		return item;
	}

	/// <summary>
	/// Saves an item as the warrior's worn item of a part, under the keys LoadWarriorPart reads.
	/// </summary>
	protected static void SaveWarriorPart(string code, PartsItem item)
	{
		string key = "W_" + code + "_";
		TPlayerPrefs.SetInt(key + "Index", item.Item_Index);
		TPlayerPrefs.SetInt(key + "StrongLV", item.Item_StrongLv);
		TPlayerPrefs.SetFloat(key + "Atk", item.Item_Atk);
		TPlayerPrefs.SetFloat(key + "Def", item.Item_Def);
		TPlayerPrefs.SetFloat(key + "cri_dmg", item.Item_CriDamageRatio);
		TPlayerPrefs.SetFloat(key + "cri_ratio", item.Item_CritiRatio);
		TPlayerPrefs.SetString(key + "ItemName", item.Item_Name);
		TPlayerPrefs.SetFloat(key + "EValue", item.Item_EquipValue);
		TPlayerPrefs.SetString(key + "CTName", item.Item_Name_Content);
		TPlayerPrefs.SetInt(key + "Grade", (int)item.item_Grade);
		TPlayerPrefs.SetFloat(key + "P", item.PowerUp);
		TPlayerPrefs.SetInt(key + "Price", item.Price);
		TPlayerPrefs.SetInt(key + "Exp", item.iNeedExp);
		TPlayerPrefs.SetFloat(key + "HPAdd", item.Item_AddHP);
		TPlayerPrefs.SetFloat(key + "GetBackHp", item.fRecoveryHp);
		TPlayerPrefs.SetInt(key + "LimitLv", item.iEquipLimitLV);
		TPlayerPrefs.SetInt(key + "ZONE", item.iZone);
		TPlayerPrefs.SetInt(key + "AddExp", item.iAddExp);
		TPlayerPrefs.SetFloat(key + "Atk_spd", item.fAtkSpeed);
		TPlayerPrefs.SetFloat(key + "Mv_spd", item.fMoveSpeed);
		TPlayerPrefs.SetFloat(key + "Atk_GY", item.fAtk_GY);
		TPlayerPrefs.SetFloat(key + "Def_GY", item.fDef_GY);
		TPlayerPrefs.SetInt("CN_" + code + "_GY", item.iCN_GY);
	}

	/// <summary>
	/// Fills the detail labels with an item: its stats (base plus the "_GY" bonus), name colour,
	/// picture, class frame and reinforce level. The main stat is attack for a weapon, the larger
	/// of attack and defence for a ring or wing, and defence for the rest; it is returned.
	/// </summary>
	protected float ShowPartInfo(eParts InParts, PartsItem item)
	{
		float fAtk = item.Item_Atk + item.fAtk_GY;
		float fDef = item.Item_Def + item.fDef_GY;
		uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + (int)fAtk;
		uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + (int)fDef;
		uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + item.Item_AddHP;
		uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + item.Item_CriDamageRatio;
		uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + item.Item_CritiRatio;
		uilabel_Recovery.text = InvenText.GetList(eTXT.RECOVERY_HP) + " [11ffff]Hp+" + item.fRecoveryHp;
		uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + item.fAtkSpeed;
		uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + item.fMoveSpeed;
		bool bAtkMain = InParts == eParts.WEAPON || ((InParts == eParts.RING || InParts == eParts.WING) && fAtk > fDef);
		float fMain = bAtkMain ? fAtk : fDef;
		uilabel_StateVale.text = InvenText.GetList(bAtkMain ? eTXT.ATK : eTXT.DEF) + "+" + DHReInforce.GetLimitDot(fMain);
		uilabel_EquipName.text = item.Item_Name_Content;
		uilabel_EquipName.color = DHReInforce.GetLevelColor(item.item_Grade);
		m_MainSprite.atlas = m_InventoryMananer.GetAtals((int)InParts);
		m_MainSprite.spriteName = item.Item_Name;
		SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne = item.item_Grade;
		m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(item.item_Grade, false);
		uilabel_Poweruptxt.text = InvenText.GetList(item.Item_StrongLv >= iMAX + 1 ? eTXT.CLASS_UP : eTXT.REINFORCE);
		uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + item.Item_StrongLv;
		uilabel_lv.color = DHUtilityItem.GetLvColor(item.Item_StrongLv);
		return fMain;
	}
}
