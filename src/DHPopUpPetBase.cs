using UnityEngine;

/// <summary>
/// Pet version of the detail pop-up base. It has the same hook layout as DHPopUpBase but reads pet
/// data from DHPetStoreManager and does not read the player level.
/// </summary>
public class DHPopUpPetBase : MonoBehaviour 
{
	protected GameObject m_objPetyManager;			//펫 아이템 메니저를 찾아올 객체
	public DHPetStoreManager m_PetManager;			//펫 장비 데이터 소유자 DHPetStoreManager.
	protected DHLoadInventroyText InvenText;		//DB 데이터 로더 스크립트.
	
	public UILabel uilabel_EquipName;				//장비 이름 레이블
	public UILabel uilabel_StateVale;				//스탯 수치 레이블
	
	public UILabel uilabel_lv;						//장비에 현재 레벨 레이블
	public UILabel uilabel_def;						//장비에 현재 방어력 레이블
	public UILabel uilabel_atk;						//장비에 현재 공격력 레이블
	public UILabel uilabel_life;					//장비에 현재 생명력 레이블
	public UILabel uilabel_criti_dmg;				//장비에 현재 치명타 피해 레이블
	public UILabel uilabel_criti_ratio;				//장비에 현재 치명타 확률 레이블
	public UILabel uilabel_Recovery;				//장비에 현재 회복력 레이블
	
	public UILabel uilabel_OptionChange;			//옵션 변경 페이지 텍스트 레이블
	
	public GameObject objStrongUp;					//강화 버튼
	public GameObject objOptionChange;				//옵션 변경 버튼
	
	public UISprite m_Sprite;						//디테일 팝업의 메인 이미지
	public UISprite m_ArrowUp_Down;					//레벨이 높은지 낮은지 표시해주는 이미지
	public UISprite m_ColorOfLevelBG;				//디테일 팝업 배경에 을 바꿔주는 이미지

	public eParts eCurrentParts;					//현재 어느 부위 창인지 알려주는 값.

	protected int iCurrentSlot_Index;				//슬롯인덱스(장비창에서 몇 번째 슬롯인지 알려줌).
	protected string sprNameBase;					//프레임 스프라이트
	protected eUpgradeFrom eSelected_eUpgradeFrom;	//어떤 장비창인지 알려줌
	protected eParts eSelected_eParts;				//어떤 부위인지 알려줌.
	protected int iSelected_num;					//몇 번째 칸 정보인지 알려줌.
	
	protected int iMAX = 2;							//디테일 팝업에서 펫 장비 종류의 개수
	void OnDestroy()
	{
		OnExitDestory();
	}
	
	void OnEnable()
	{
		// Finds the tagged UI manager once and caches its loader and pet manager. Later enables
		// skip the lookup while InvenText is set.
		if(InvenText == null)
		{
			m_objPetyManager = GameObject.FindGameObjectWithTag("UIManager");
			InvenText = m_objPetyManager.GetComponent<DHLoadInventroyText>();
			m_PetManager = m_objPetyManager.GetComponent<DHPetStoreManager>();
		}   
	}
	/// <summary>
	/// Runs after the first OnEnable, so the cached managers exist before OnEnterance.
	/// </summary>
	void Start () 
	{
		OnEnterance();
	}
	
	/// <summary>
	/// Overrides should call the base version to keep the selection fields in step.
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
	
	protected virtual void OnArcherInfo(eParts InParts, int iLv)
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
	
	protected virtual void ReFreshSelectedUIGrid()
	{
	}
	
	/// <summary>
	/// Same grade-to-sprite mapping as the gear base. Unlisted grades show the empty ring sprite.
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
