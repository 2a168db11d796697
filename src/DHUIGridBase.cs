/*
 * Base behaviour for inventory grid screens that subclasses fill in through virtual hooks. Every
 * time the object is enabled, it clears the grid and posts a BUTTON_PRESS player notification. It
 * then re-fetches the grid and the parent scroll view, and calls Sub_Initialize and then
 * OnSetUIGridList. Disabling the object clears the grid again. OnReFreshUIGirdBase repeats the
 * clear and rebuild without the notification, or looks up the manager components when no grid is
 * set. Helpers build a part's display name from the CSV pool and set the attack and defense
 * comparison arrows on an item.
 */
using UnityEngine;
using System;
using DungeonDLL;

public class DHUIGridBase : MonoBehaviour, ISoundMessage
{

    #region PartsName
    /// <summary>
    /// SelectParts
    /// </summary>
    public eParts m_eParts; 
    #endregion
    #region InventoryManager
    /// <summary>
    /// Inventory Manager
    /// </summary>
    public GameObject m_objInventoryManager;
    /// <summary>
    /// Filled by OnCheckedFirst. All three references come from the same GameObject as the
    /// inventory manager.
    /// </summary>
    protected DHInventory_Manager m_InventoryManager;
    protected DHLoadInventroyText m_loadInventoryText;
    protected BWMissionLoadText m_BWMissionLoadText;
    public eInventoryState nventoryState; 
    #endregion
    #region Ability
    /// <summary>
    /// fAtk
    /// </summary>
    protected float fAtk = 0.0f;
    /// <summary>
    /// fDef
    /// </summary>
    protected float fDef = 0.0f;
    /// <summary>
    /// PlayerLv
    /// </summary>
    protected int PlayerLv;
    #endregion
    #region UIGrid
    /// <summary>
    /// UIGrid
    /// </summary>
    public UIGrid m_grid;
    /// <summary>
    /// UIGrid reposition
    /// </summary>
    public UIScrollView m_PanelDragger;
    /// <summary>
    /// draw of MAX ONE Scroll
    /// </summary>
    protected int nDisplayCount = 0;
    /// <summary>
    /// up to 56 pcs
    /// </summary>
    protected int MAX_ITEM = 56;
    #endregion

    /// <summary>
    /// Unity calls OnEnable before Start, so the first PetOnRefresh rebuild happens before the
    /// OnStart hook runs.
    /// </summary>
    void Start()
    {
        OnStart();
    }
    /// <summary>
    /// Fills in only the references that are still null. The manager object is found by the
    /// "UIManager" tag when it is not assigned.
    /// </summary>
    protected void OnCheckedFirst()
    {
        if (m_objInventoryManager == null)
            m_objInventoryManager = GameObject.FindGameObjectWithTag("UIManager");
        if(m_InventoryManager == null)
        m_InventoryManager = m_objInventoryManager.GetComponent<DHInventory_Manager>();
        if (m_loadInventoryText == null)
            m_loadInventoryText = m_InventoryManager.GetComponent<DHLoadInventroyText>();
        if (m_BWMissionLoadText == null)
            m_BWMissionLoadText = m_objInventoryManager.GetComponent<BWMissionLoadText>();
    }
    #region  PlayEvent method
    /// <summary>
    ///  send PEvent to ScreenEvent class (refer EventScript)
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        // The notification carries this GameObject as the sender and a newly created event of the
        // given type, and is posted under the "PLAYER_NOTIFICATION" key.
        Noti_Player copy_data = new Noti_Player();
        copy_data.player = gameObject;
        copy_data.playerEvent = DHPlayerEvent.Create(EventType);

        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", copy_data);
    }
    #endregion

    #region  UIGrid relations
    /// <summary>
    /// ClearGrid
    /// </summary>
    public bool ClearGrid()
    {
        // With no grid set, this destroys every child of this object itself and returns false, and
        // callers treat false as a signal that the grid is not set up yet.
        if (m_grid == null)
        {
            foreach (Transform child in transform)
                Destroy(child.gameObject);
            return false;
        }

        // Destroy takes effect only after the current frame's update, so the children still exist
        // while the rest of this method runs.
        foreach (Transform child in m_grid.transform)
            Destroy(child.gameObject);

        // This assumes m_PanelDragger is set whenever m_grid is; Initialze assigns both together.
        // The parent must also hold a UIPanel.
        m_PanelDragger.ResetPosition();
        m_grid.Reposition();
        transform.parent.GetComponent<UIPanel>().Refresh();

        return true;
    }
    /// <summary>
    /// when disable all clear
    /// </summary>
    void OnDisable()
    {
        ClearGrid();
    }
    #endregion

    #region MonoBehaviour Event

    void OnDestroy()
    {
        OnDestoryExit();
    }
    protected virtual void OnDestoryExit()
    {

    }
    protected virtual void OnStart()
    {

    }

    /// <summary>
    /// for refresh when reinforce is complete
    /// </summary>
    void OnEnable()
    {
        PetOnRefresh();
    }
    /// <summary>
    ///  nventory Screen is to refresh utill to finish 
    /// </summary>
    protected void PetOnRefresh()
    {
        // Clearing must come before Initialze, because Initialze replaces m_grid. Subclasses fill
        // their list in OnSetUIGridList after Sub_Initialize has set up their state.
        ClearGrid();						// to clean up 
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        Initialze();						//from scratch
        Sub_Initialize();					// To Override 
        OnSetUIGridList();					//make your own UIList
    }

    void Update()
    {
    }
    #endregion
    #region Initialze & Override

    /// <summary>
    /// each test beginning
    /// </summary>
    protected virtual void Sub_Initialize()
    {

    }
    /// <summary>
    /// all test beginning
    /// </summary>
    public virtual void Initialze()
    {
        // This overwrites any grid assigned in the inspector with the UIGrid on this object.
        m_grid = transform.GetComponent<UIGrid>();
        m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
    }
    /// <summary>
    /// Up to UIGrid from DB
    /// </summary>
    public virtual void OnSetUIGridList()
    {


    }
    #region Refresh
    /// <summary>
    /// Nothing
    /// </summary>
    public virtual int OnGetCSVDataById(int id)
    {
        // The base returns -1 when no subclass supplies a lookup.
        return -1;
    }
    /// <summary>
    /// NOTHING
    /// </summary>
    public virtual void OnSendDataPoint(PartsItem InPartitem, int index)
    {

    }

    /// <summary>
    /// NOTHING
    /// </summary>
    public virtual void OnShowLIstOfMission(int nindex)
    {

    }
    /// <summary>
    /// NOTHING
    /// </summary>
    public virtual void OnSendPetList(Pet item, int index)
    {

    }

    /// <summary>
    /// after up Reinforce
    /// </summary>
    public virtual void OnReFreshUIGirdBase()
    {
        // The rebuild path skips Initialze and the notification. When no grid is set, the children
        // of this object have already been destroyed and only the manager references are filled
        // in.
        if (ClearGrid())
        {
            Sub_Initialize();
            OnSetUIGridList();
        }
        else
        {
            OnCheckedFirst();
        }

    }
    #endregion






    #endregion
    #region Sub Method

    /// <summary>
    /// String parsing
    /// </summary>
    protected virtual string ContentNameByLanguage(PartsItem InPartitem)
    {
        // The name is the content name at Item_Index plus a per-part suffix from entry 1 of
        // ItemNameEndPoint. Wings use their own name table with no suffix, and any other part
        // returns null.
        switch (InPartitem.InPart)
        {
            case eParts.WEAPON:
                return DHGlobal.s_ScriptCSVPool.ItemNameInfo[InPartitem.Item_Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].weapon;
            case eParts.ARMOR:
                return DHGlobal.s_ScriptCSVPool.ItemNameInfo[InPartitem.Item_Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].armor;
            case eParts.FOOT:
                return DHGlobal.s_ScriptCSVPool.ItemNameInfo[InPartitem.Item_Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].foot;
            case eParts.SHOULDER:
                return DHGlobal.s_ScriptCSVPool.ItemNameInfo[InPartitem.Item_Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shoulder;
            case eParts.SHIELD:
                // The shield slot gets the bow suffix when the current player is the female
                // archer.
                if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
                    return DHGlobal.s_ScriptCSVPool.ItemNameInfo[InPartitem.Item_Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].bow;
                else
                    return DHGlobal.s_ScriptCSVPool.ItemNameInfo[InPartitem.Item_Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shield;
            case eParts.NECKLARE:
                return DHGlobal.s_ScriptCSVPool.ItemNameInfo[InPartitem.Item_Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].necklare;
            case eParts.RING:
                return DHGlobal.s_ScriptCSVPool.ItemNameInfo[InPartitem.Item_Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].ring;
            case eParts.HELMET:
                return DHGlobal.s_ScriptCSVPool.ItemNameInfo[InPartitem.Item_Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].helmet;
            case eParts.WING:
                return DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[InPartitem.Item_Index].strContentName;
            default:
                return null;
        }
    }

    /// <summary>
    /// Then override
    /// </summary>
    protected virtual void OnAtkDefSignal(GameObject Item, PartsItem InPartitem, float fAtk, float fDef)
    {
        // The fAtk and fDef parameters hide the fields of the same names. For example, passing 10
        // against an item with 8 + 3 = 11 shows the green arrow, a larger value shows the red
        // arrow, and an equal value clears both sprites.
        if (fAtk < InPartitem.Item_Atk + InPartitem.fAtk_GY)
        {
            Item.GetComponent<DHItem>().m_Atk.spriteName = "damage";
            Item.GetComponent<DHItem>().m_ArrowAtkImg.spriteName = "green_point";
        }
        else if (fAtk > InPartitem.Item_Atk + InPartitem.fAtk_GY)
        {
            Item.GetComponent<DHItem>().m_Atk.spriteName = "damage";
            Item.GetComponent<DHItem>().m_ArrowAtkImg.spriteName = "red_point";
        }
        else
        {
            Item.GetComponent<DHItem>().m_Atk.spriteName = string.Empty;
            Item.GetComponent<DHItem>().m_ArrowAtkImg.spriteName = string.Empty;
        }



        if (fDef < InPartitem.Item_Def + InPartitem.fDef_GY)
        {
            Item.GetComponent<DHItem>().m_Def.spriteName = "armor";
            Item.GetComponent<DHItem>().m_ArrowDefImg.spriteName = "green_point";
        }
        else if (fDef > InPartitem.Item_Def + InPartitem.fDef_GY)
        {
            Item.GetComponent<DHItem>().m_Def.spriteName = "armor";
            Item.GetComponent<DHItem>().m_ArrowDefImg.spriteName = "red_point";
        }
        else
        {
            Item.GetComponent<DHItem>().m_Def.spriteName = string.Empty;
            Item.GetComponent<DHItem>().m_ArrowDefImg.spriteName = string.Empty;
        }
    }
    #endregion
}
