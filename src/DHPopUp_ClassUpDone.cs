using UnityEngine;

/// <summary>
/// Notice shown after an item's grade is raised: title, item image, and the grade before and after.
/// </summary>
public class DHPopUp_ClassUpDone : MonoBehaviour 
{
	public UILabel 	m_uiTitle;				//제목 (예시 축하합니다)
	public UISprite 	m_sprBgBox;				//배경 박스.
	public UISprite 	m_sprEquipment;			//장비 이미지
	public UISprite 	m_sprBeforeClass;		//승급 전 장비 등급
	public UISprite 	m_sprAfterClass;		//승급 후 장비 등급
	
	public GameObject m_objInventoryManager;					//인벤토리 매니저(장비 스프라이트 받아오는 용도)

	protected DHInventory_Manager m_InventoryMananer;  			//장비 데이터 소유자 인벤토리 매니져.

    void Start()
    {
    }

	void OnEnable()
	{
		// m_objInventoryManager must be assigned in the inspector, or this throws on enable.
		m_InventoryMananer = m_objInventoryManager.GetComponent<DHInventory_Manager>();
	}
	
	public void ShowInformation(string InTitle, string InsprBgColor, string InsprName, 
	                            string InsprBeforClass, string InsprAfterClass, eParts InParts)
	{
        // Mission progress is checked before any UI is filled, so it runs even if a sprite
        // assignment below throws.
        DHMissionManager.OnCheckClassUp();

		if(m_uiTitle != null)
		{
			m_uiTitle.text = InTitle;
		}

		m_sprBgBox.spriteName = InsprBgColor;
		// The atlas is chosen by the part's enum value, so it must be set before the sprite name
		// to pick the sprite from the right atlas.
		m_sprEquipment.atlas = m_InventoryMananer.GetAtals((int)InParts);
		m_sprEquipment.spriteName = InsprName;
		m_sprBeforeClass.spriteName = InsprBeforClass;
		m_sprAfterClass.spriteName = InsprAfterClass;
	}
}
