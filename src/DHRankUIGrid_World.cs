/*
 * Builds the world ranking list. Start caches the text loader from the main manager, the grid on
 * this object and the scroll view on its parent. It then starts a coroutine that shows the loading
 * object while it waits up to 1.5 seconds for FinishLoading to be set from outside. If the global
 * player list is still empty, the coroutine restarts itself, and after the fourth empty attempt it
 * builds the list anyway, which then adds no rows. Otherwise OnShowList adds one rank element per
 * player under the grid.
 */
using UnityEngine;
using System.Collections;
public class DHRankUIGrid_World : MonoBehaviour {
    #region member variable _ network
    /// <summary>
    /// MainManager
    /// </summary>
    public GameObject m_objMainManager;
    /// <summary>
    /// LoadText 
    /// </summary>
    DHRankLoadText m_DHRankLoadText;
    /// <summary>
    /// Loding
    /// </summary>
    public GameObject m_Loading;
    /// <summary>
    /// Echeck load Finish
    /// </summary>
    private bool m_bLoadDataFinish;
    /// <summary>
    /// Echeck load Finish
    /// </summary>
    public bool FinishLoading
    {
        get { return m_bLoadDataFinish; }
        set { m_bLoadDataFinish = value; }
    }
    /// <summary>
    /// network retry count
    /// </summary>
    private int iTryNetWorkTime = 0;

    #endregion
    #region member variable _ UIGird
    /// <summary>
    /// UIGrid
    /// </summary>
    public UIGrid m_grid;
    /// <summary>
    /// UIGrid reposition
    /// </summary>
    protected UIScrollView m_PanelDragger;
    #endregion
    void Start()
    {
        m_DHRankLoadText = m_objMainManager.GetComponent<DHRankLoadText>();
        m_grid = transform.GetComponent<UIGrid>();
        m_PanelDragger = transform.parent.GetComponent<UIScrollView>();


        // Only Start resets the flag, so once it turns true every later retry skips the wait at
        // once.
        FinishLoading = false;
        iTryNetWorkTime = 0;

        
        StartCoroutine("IeShowList");
    }

    public void Update()
    {

    }

    void OnEnable()
    {


    }



    IEnumerator IeShowList()
    {
        m_Loading.SetActive(true);
        // Absolute deadline; the loop below checks it once per frame and also exits early as soon
        // as FinishLoading is true.
        float fTime = Time.time + 1.5f;

        while(fTime - Time.time > 0)
        {            
            if (FinishLoading)
                break;
            yield return new WaitForEndOfFrame();
        }

        m_Loading.SetActive(false);
        
        if (DHGlobal.Instance.PlayerLists.Count <= 0)
        {
            //네트웍에 데이터가 없으면 다시 시도한다.
            UnityEngine.Debug.LogError("==================again ===============================");
            iTryNetWorkTime++;
            // The counter starts at 0, so attempts 1 to 3 restart the coroutine and the fourth
            // empty attempt falls through to OnShowList with nothing to show.
            if (iTryNetWorkTime > 3)
            {
                OnShowList();
            }
            else
            {
                StartCoroutine("IeShowList");
            }
        }
        else
        {
            OnShowList();
        }
    }

    void OnShowList()
    {

        // i holds the player count read once before the loop, and j is both the list index and the
        // zero-based rank.
        for (int i = DHGlobal.Instance.PlayerLists.Count, j = 0; j < i; j++)
        {
            GameObject NewItem = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/RankElement"), Vector3.zero, Quaternion.identity);
            NewItem.GetComponent<DHWorldRankElement>().m_uiName.text = DHGlobal.Instance.PlayerLists[j].strPlayerName;
            // The rank shown is j + 1, so the order of PlayerLists is taken as the ranking order.
            NewItem.GetComponent<DHWorldRankElement>().m_uiNum.text = (j + 1).ToString();
            NewItem.GetComponent<DHWorldRankElement>().m_uiLv.text = "Lv." + DHGlobal.Instance.PlayerLists[j].PlayerLv.ToString();
            NewItem.GetComponent<DHWorldRankElement>().m_uiAtk.text = m_DHRankLoadText.GetList(eRankList.ATK);
            NewItem.GetComponent<DHWorldRankElement>().m_uiDef.text = m_DHRankLoadText.GetList(eRankList.DEF);
            NewItem.GetComponent<DHWorldRankElement>().m_uiAtk_Value.text = DHGlobal.Instance.PlayerLists[j].atk_score.ToString();
            NewItem.GetComponent<DHWorldRankElement>().m_uiDef_Value.text = DHGlobal.Instance.PlayerLists[j].def_score.ToString();
            NewItem.GetComponent<DHWorldRankElement>().m_uiVisit.text = m_DHRankLoadText.GetList(eRankList.VISIT);
            NewItem.GetComponent<DHWorldRankElement>().m_sprNationCode.spriteName = DHGlobal.Instance.PlayerLists[j].strNationCode;


            // best_chp is split into a tens part and a units part. For example, 23 gives "2-3",
            // and 7 gives 0 and 7, with the first part raised to 1 below, so it shows "1-7".
            int MCapter = DHGlobal.Instance.PlayerLists[j].best_chp / 10;
            int SCapter = DHGlobal.Instance.PlayerLists[j].best_chp % 10;
            if (MCapter <= 0)
                MCapter = 1;
            // For example, 125 seconds gives 2 and 5, which are formatted below as "02 : 05".
            int MinuteTime = DHGlobal.Instance.PlayerLists[j].best_secondtime / 60;
            int SecondTime = DHGlobal.Instance.PlayerLists[j].best_secondtime % 60;

            NewItem.GetComponent<DHWorldRankElement>().m_uiMaxCapter.text = m_DHRankLoadText.GetList(eRankList.CHAPTER) + "    " + MCapter + "-" + SCapter;
            NewItem.GetComponent<DHWorldRankElement>().m_uiSpendTime.text = MinuteTime.ToString("00") + " : " + SecondTime.ToString("00");

            // The visit button's click parameter is the row index as a string, which links a click
            // back to the matching entry in PlayerLists.
            NewItem.GetComponent<DHWorldRankElement>().m_objVisit.GetComponent<LVUIEventListener>().m_OnClickParam = j.ToString();

            // After parenting, the local transform is reset so each row takes the grid's scale and
            // placement. The layer is copied from the grid's parent so the row is drawn on the
            // same layer as the panel.
            NewItem.transform.parent = m_grid.transform;
            NewItem.transform.localScale = Vector3.one;
            NewItem.transform.localPosition = Vector3.zero;
            NewItem.transform.localRotation = Quaternion.identity;
            NewItem.layer = m_grid.transform.parent.gameObject.layer;


            // These null checks and the reposition and ResetPosition calls run once per row inside
            // the loop.
            if (m_grid == null)
                m_grid = transform.GetComponent<UIGrid>();
            if(m_PanelDragger == null)
                m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
            m_grid.repositionNow = true;
            m_PanelDragger.ResetPosition();
        }
    }
}
