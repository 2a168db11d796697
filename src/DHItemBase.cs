using UnityEngine;

/// <summary>
/// Base of the equipment list entries (DHItem), filled in by the DHUIGrid_* lists. Like
/// DHPetItemBase it runs Initialize from Start and has an OnClick hook, but equipment shows its
/// attack and defence as sprites, its state as text, and adds the level limit and zone labels.
/// </summary>
public class DHItemBase : MonoBehaviour
{
	public UISprite	m_sprCheckIn;
	public eParts	m_Parts = eParts.NONE;
	public int		m_ListSlotIndex;
	public UILabel	m_ContentName;
	public UISprite	m_Atk;
	public UISprite	m_Def;
	public UILabel	m_Lv;
	public UILabel	m_smallExplain;
	public UISprite	m_Img;

	public UISprite	m_ArrowAtkImg;
	public UISprite	m_ArrowDefImg;
	public UILabel	m_StateVale;
	public UISprite	m_LvSprite;
	public UISprite	m_new;

	public UISprite	m_sprBGLV;
	public UILabel	m_uiLevelLimit;
	public UILabel	m_uiZone;

	void Start()
	{
		Initialize();
	}

	public virtual void Initialize()
	{
	}

	public virtual void OnClick()
	{
	}
}
