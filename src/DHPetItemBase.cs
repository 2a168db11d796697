/*
 * Base component for a pet item slot in a list, holding its check mark, part, slot index, stat
 * labels and icons. Unity's Start calls the virtual Initialize once, and OnClick is an empty hook
 * that subclasses such as DHItem_Pet override.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHPetItemBase : MonoBehaviour
{
    public UISprite m_sprCheckIn;
    public eParts m_Parts = eParts.NONE;
    public int m_ListSlotIndex;
    public UILabel m_ContentName;
    public UILabel m_Atk;
    public UILabel m_Def;
    public UILabel m_Lv;
    public UILabel m_smallExplain;
    public UISprite m_Img;

    public UISprite m_ArrowAtkImg;
    public UISprite m_ArrowDefImg;
    public UISprite m_StateVale;
    public UISprite m_LvSprite;
    public UISprite m_new;

    public UISprite m_sprBGLV;
    
    // Use this for initialization
    void Start()
    {
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public virtual void Initialize()
    {


    }

    public virtual void OnClick()
    {
    }
}
