using UnityEngine;
using System;
using DungeonDLL;

/// <summary>
/// DHUIGridPetBase
/// </summary>
public class DHUIGridPetBase : MonoBehaviour, ISoundMessage
{
    #region InventoryManager
    /// <summary>
    /// Inventory Manager
    /// </summary>
    public GameObject m_objPetyManager;
    protected DHPetStoreManager m_PetManager;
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
    #endregion
    #region UIGrid
    /// <summary>
    /// UIGrid
    /// </summary>
    public UIGrid m_grid;
    /// <summary>
    /// UIGrid reposition
    /// </summary>
    protected UIScrollView m_PanelDragger;

    /// <summary>
    /// up to 56 pcs
    /// </summary>
    protected int MAX_ITEM = 56;
    #endregion

    void Start()
    {
        OnStart();
    }
    /// <summary>
    /// Takes the manager from the "UIManager" tagged object when none is assigned; that object must
    /// carry DHPetStoreManager.
    /// </summary>
    protected void OnCheckedFirst()
    {
        if (m_objPetyManager == null)
            m_objPetyManager = GameObject.FindGameObjectWithTag("UIManager");
        if (m_PetManager == null)
            m_PetManager = m_objPetyManager.GetComponent<DHPetStoreManager>();
    }
    #region  PlayEvent method
    /// <summary>
    ///  send PEvent to ScreenEvent class (refer EventScript)
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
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
        // Unlike the inventory base, no grid means nothing is destroyed.
        if (m_grid == null)
            return false;

        foreach (Transform child in m_grid.transform)
            Destroy(child.gameObject);

        // m_PanelDragger is only set in Initialze, so it is skipped until Initialze has run once
        // already.
        if (m_PanelDragger != null)
            m_PanelDragger.ResetPosition();
        m_grid.GetComponent<UIGrid>().Reposition();
        m_grid.transform.parent.GetComponent<UIPanel>().Refresh();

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
    protected virtual void PetOnRefresh()
    {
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
    public virtual void OnSendPetList(Pet item, int index)
    {

    }

    /// <summary>
    /// after up Reinforce
    /// </summary>
    public virtual void OnReFreshUIGirdBase()
    {
        // Rebuilds only when a grid exists; otherwise it only resolves the pet manager reference.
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
}
