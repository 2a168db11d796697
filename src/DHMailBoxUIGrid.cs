/*
 * Mailbox list. On enable it rebuilds the UIGrid with one PostItem row per entry in the global
 * mail list, and on disable it destroys the rows. Each row's remaining time is the entry's
 * iStartTime minus the seconds elapsed since a fixed local reference moment. Expired entries are
 * removed from the global list and are not shown. Everyday-reward entries get a fixed attendance
 * caption, while the others take their text from BWMissionLoadText.
 */
using UnityEngine;
using DungeonDLL;

public class DHMailBoxUIGrid : MonoBehaviour {
    
    public GameObject m_objUIManager;
    private BWMissionLoadText m_BWMissionLoadText;

    public string[] m_PushGiftMsg;

    public UIGrid m_grid;
    protected UIScrollView m_PanelDragger;
    // Use this for initialization
	void Start () {
        m_grid = transform.GetComponent<UIGrid>();
        m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
	}

    void OnEnable()
    {
        // Fetched before the rebuild because OnSendDataPoint reads mission text from it.
        m_BWMissionLoadText = m_objUIManager.GetComponent<BWMissionLoadText>();
        OnSetUIGridList();
    }

    void OnDisable()
    {
        // Destroying the rows here keeps the next OnEnable from adding a second copy of every
        // mail.
        ClearGrid();
        m_bFirstTime = false;
    }

    void OnDestroy()
    {
    }
    
    
    
    /// <summary>
    /// Seconds from the reference moment to the last OnSetUIGridList call; both row builders
    /// subtract it from iStartTime.
    /// </summary>
    int iCurrentTotalTime = 0;
    
    bool m_bFirstTime = false;
    /// <summary>
    /// The first call only sets m_bFirstTime and returns; later calls do nothing until OnDisable
    /// resets the flag.
    /// </summary>
    public void Initialze()
    {
        if( m_bFirstTime == false ) {
            m_bFirstTime = true;
            return;
        }
    }
    
    

    // 우편 그리드 다시 새로고침 해주는 부분.
    public void OnSetUIGridList() 
    {
        System.DateTime dateTimeNow = System.DateTime.Now.ToLocalTime();
        System.TimeSpan timeSpan = dateTimeNow - new System.DateTime(2015, 1, 1, 0, 0, 0).ToLocalTime();
        // Truncated to whole seconds on the same scale as iStartTime, so their difference is the
        // remaining time in seconds.
        int iCurrentTime = (int)timeSpan.TotalSeconds;
        iCurrentTotalTime = iCurrentTime;
        
        int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        int NowDay = (iCurrentTotalTime) / 3600 / 24;
        int HourInt = (iCurrentTotalTime) / 3600;
        if (NowDay == 2) {
            HourInt = 0;
        } else if (NowDay == 1) {
            HourInt = HourInt - 24;
        }

        int PageCount = 0;
        int LimitCount = 70;
        // The loop walks a copy because the row builders can remove expired entries from the
        // global list, and a List cannot be changed while it is being enumerated.
        foreach (MailBox_Element item in new System.Collections.Generic.List<MailBox_Element>(SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList)) 
        {
            if (item.m_bRewardFromEveryDay) {
                OnSendDataPoint2(item);
            } else {
                OnSendDataPoint(item);
            }
            PageCount++;
            // The check comes after the increment, so the loop stops after 71 entries, counting
            // expired ones.
            if (LimitCount < PageCount) {
                break;
            }
        }
    }
    
    /// <summary>
    /// Returns false without touching anything when no grid is set, which also stops
    /// OnReFreshUIGirdBase from refilling.
    /// </summary>
    public bool ClearGrid() 
    {
        if (m_grid == null)
        {
            return false;
        }
        foreach (Transform child in m_grid.transform) 
        {
            Destroy(child.gameObject);
        }
        if (m_PanelDragger != null) 
        {
            m_PanelDragger.ResetPosition();       
        }    
        m_grid.GetComponent<UIGrid>().Reposition();
        m_grid.transform.parent.GetComponent<UIPanel>().Refresh();
        
        return true; 
    }
    
    private void OnSendDataPoint2(MailBox_Element InPostItem) {
        // Positive while the mail is still valid; zero or less means it has expired.
        int RestTime = InPostItem.iStartTime - iCurrentTotalTime;
        if (RestTime <= 0) {
            #region Case Remove Realese Memory
            // The expired entry leaves the global list here, so later refreshes no longer see it.
            SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Remove(InPostItem);
            #endregion
            return;
        }
        GameObject toolTip = (GameObject)(Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PostItem"), Vector3.zero, Quaternion.identity));
        toolTip.GetComponent<DHPostItem>().m_uimsgContext.text = InPostItem.Msg;
        if( RestTime <= 0 )
        {
            DHPostOfficeUtil.RemoveArr(InPostItem.MissionName);
        }
        // Example: RestTime 200000 gives 55 whole hours, so NowDay is 2 and HourInt is 55 − 48 =
        // 7. Under one day, HourInt is just the whole hours.
        int NowDay = (RestTime) / 3600 / 24;
        int HourInt = (RestTime) / 3600;
        if (NowDay >= 2) {
            HourInt = HourInt - NowDay * 24;
        } else if (NowDay == 1) {
            HourInt = HourInt - 24;
        }
        #region Mail List Language Menu
        // Korean gets its own time text and caption, and every other language gets the English
        // ones; both replace the Msg text set above.
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE) {
            toolTip.GetComponent<DHPostItem>().m_uiRestTimeShow.text = NowDay + "일" + HourInt + "시간 이 남아 있습니다.";
            toolTip.GetComponent<DHPostItem>().m_uimsgContext.text = "출석 체크 보상";
        } else {
            toolTip.GetComponent<DHPostItem>().m_uiRestTimeShow.text = "Leave" + NowDay + "Day" + HourInt + "Hours.";
            toolTip.GetComponent<DHPostItem>().m_uimsgContext.text = "Reward for Join Game";
        }
        #endregion
        toolTip.GetComponent<DHPostItem>().m_GiftImg.spriteName = DHPostOfficeUtil.GetSprName(InPostItem.RewardType);
        toolTip.GetComponent<DHPostItem>().m_uiValue.text = InPostItem.iVlaue.ToString();
        // The click listener receives the mission name as a string, which identifies the mail that
        // was pressed.
        toolTip.GetComponent<DHPostItem>().m_Button.GetComponent<LVUIEventListener>().m_OnClickParam = InPostItem.MissionName.ToString();
        toolTip.transform.parent = m_grid.transform;
        toolTip.transform.localScale = Vector3.one;
        toolTip.transform.localPosition = Vector3.zero;
        toolTip.transform.localRotation = Quaternion.identity;
        // Takes the panel's layer so the row is drawn by the same UI camera as the grid.
        toolTip.layer = m_grid.transform.parent.gameObject.layer;
        if (m_grid == null)
        {
            m_grid = transform.GetComponent<UIGrid>();
        }
        // On first activation OnEnable runs before Start, so the scroll view may not be cached yet
        // when the first rows are built.
        if (m_PanelDragger == null) 
        {
            m_PanelDragger = transform.parent.GetComponent<UIScrollView>();       
        }    
        // Asks UIGrid to lay out its children on its next update rather than immediately.
        m_grid.repositionNow = true;            
        m_PanelDragger.ResetPosition();        
    }
    
    /// <summary>
    /// Follows the same steps as OnSendDataPoint2, except that the caption is looked up in
    /// BWMissionLoadText by mission name.
    /// </summary>
    protected void OnSendDataPoint(MailBox_Element InPostItem) 
    {
        int RestTime = InPostItem.iStartTime - iCurrentTotalTime;
        if (RestTime <= 0) {
            #region Case Remove Realese Memory
            SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Remove(InPostItem);
            #endregion
            return;
        }
        GameObject toolTip = (GameObject)(Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PostItem"), Vector3.zero, Quaternion.identity));
        toolTip.GetComponent<DHPostItem>().m_uimsgContext.text = InPostItem.Msg;
        if( RestTime <= 0 )
        {
            DHPostOfficeUtil.RemoveArr(InPostItem.MissionName);
        }
        int NowDay = (RestTime) / 3600 / 24;
        int HourInt = (RestTime) / 3600;
        if (NowDay >= 2) {
            HourInt = HourInt - NowDay * 24;
        } else if (NowDay == 1) {
            HourInt = HourInt - 24;
        }
        #region Mail List Language Menu
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE) {
            toolTip.GetComponent<DHPostItem>().m_uiRestTimeShow.text = NowDay + "일" + HourInt + "시간 이 남아 있습니다.";
            // Mission values above 170 all share the EQUIPMENT_ARRIVE text; lower values use their
            // own entry.
            if ((int)InPostItem.MissionName > 170)
            {
                toolTip.GetComponent<DHPostItem>().m_uimsgContext.text = m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
            }
            else
            {
                toolTip.GetComponent<DHPostItem>().m_uimsgContext.text = m_BWMissionLoadText.GetList(InPostItem.MissionName);   
            }
        } else {
            toolTip.GetComponent<DHPostItem>().m_uiRestTimeShow.text = "Leave" + NowDay + "Day" + HourInt + "Hours.";
            if ((int)InPostItem.MissionName > 170)
            {
                toolTip.GetComponent<DHPostItem>().m_uimsgContext.text = m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
            }
            else
            {
                toolTip.GetComponent<DHPostItem>().m_uimsgContext.text = m_BWMissionLoadText.GetList(InPostItem.MissionName);   
            }   
        }
        #endregion
        toolTip.GetComponent<DHPostItem>().m_GiftImg.spriteName = DHPostOfficeUtil.GetSprName(InPostItem.RewardType);
        toolTip.GetComponent<DHPostItem>().m_uiValue.text = InPostItem.iVlaue.ToString();
        toolTip.GetComponent<DHPostItem>().m_Button.GetComponent<LVUIEventListener>().m_OnClickParam = InPostItem.MissionName.ToString();
        toolTip.transform.parent = m_grid.transform;
        toolTip.transform.localScale = Vector3.one;
        toolTip.transform.localPosition = Vector3.zero;
        toolTip.transform.localRotation = Quaternion.identity;
        toolTip.layer = m_grid.transform.parent.gameObject.layer;
        if (m_grid == null)
        {
            m_grid = transform.GetComponent<UIGrid>();
        }
        if (m_PanelDragger == null) 
        {
            m_PanelDragger = transform.parent.GetComponent<UIScrollView>();       
        }    
        m_grid.repositionNow = true;            
        m_PanelDragger.ResetPosition();        
    }
    
    /// <summary>
    /// Rebuilds from the current global mail list, recomputing the time and dropping mail that has
    /// expired since the last fill.
    /// </summary>
    public void OnReFreshUIGirdBase() 
    {
        if (ClearGrid())
        {
            OnSetUIGridList();    
        }
    }

    
}
