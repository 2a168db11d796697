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
}
