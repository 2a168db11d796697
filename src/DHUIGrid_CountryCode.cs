/*
 * Builds a scrollable list of country entries, one per row of the country-code CSV table, and
 * records the player's pick. OnEnable finds the grid and scroll view, loads the CSV data and
 * starts IEShowList. IEShowList first creates every entry hidden, one per frame, then shows them
 * one per frame while moving a progress slider and loading label. The created entries are kept in
 * m_EnemyStore, which SetSelectCountry scans to tick the chosen entry and save its code.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHUIGrid_CountryCode : MonoBehaviour
{
    /// <summary>
    /// OnShowList adds entries in table row order, IEShowList destroys and replaces this list on
    /// every run, and OnDestroy empties it.
    /// </summary>
    public ArrayList m_EnemyStore; //   동적 할당에 의해서 스토어에 보관함

    private bool m_bLoadDataFinish  = false;

    public UILabel m_uiLoading;

    public UIGrid m_grid;
    protected UIScrollView m_PanelDragger;
    public UISlider m_uislider;
    private bool m_bFirst = false;

    

    void OnDisable()
    {
    }

    void OnDestroy()
    {
        if (m_EnemyStore != null)
        {
            m_EnemyStore.Clear();
        }
        m_EnemyStore = null;       
    }
    void Start()
    {
    }

    public void Update()
    {
    }

    void OnEnable()
    {
        // The grid is looked up on this object and the scroll view on its parent only when they
        // are unassigned, so inspector assignments are kept.
        if (m_grid == null)
        {
            m_grid = transform.GetComponent<UIGrid>();
        }

        if (m_PanelDragger == null)
        {
            m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
        }
        // CSV data is loaded on every enable, before the coroutine reads the row count of
        // CountryCodeTb.
        SingltonBase<DHGlobal>.Instance.LoadCSVData();

        if (m_bFirst == false) // 한번만 실행한다.
        {
            StartCoroutine("IEShowList");
        }
    }

    IEnumerator IEShowList()
    {
        m_uiLoading.enabled = true;
        // Entries from an earlier, interrupted run are destroyed first, so a restarted build does
        // not add duplicates to the grid.
        if (m_EnemyStore != null)
        {
            foreach (GameObject _old in m_EnemyStore)
            {
                Destroy(_old);
            }
            m_EnemyStore.Clear();
        }
        m_EnemyStore = new ArrayList();

        float icount = DHGlobal.s_ScriptCSVPool.CountryCodeTb.Info_Row;
        m_uiLoading.text = "1/" + icount;

        m_uislider.gameObject.SetActive(false);
        // Rows start at 1, so row 0 is never shown: with Info_Row 5, rows 1 to 4 give four
        // entries.
        for (float i = 1; i < icount; i++)
        {
            OnShowList((int)i);

            if (i % 2 == 0)
            {
                m_uiLoading.text = "Wait Please !....";
            }
            else
            {
                m_uiLoading.text = "Wait Please !...........";
            }
            // Yielding after each row spreads the instantiation over frames, one entry per frame.
            yield return new WaitForEndOfFrame();
        }
        
        // From here icount is the number of entries actually created, and the slider and label
        // measure against it.
        icount = m_EnemyStore.Count;


        m_uislider.gameObject.SetActive(true);
        for (int i = 0; i < icount; i++)
        {
            GameObject _obj = (GameObject)m_EnemyStore[i];

            _obj.SetActive(true);


            _obj.transform.localScale = Vector3.one;
            _obj.transform.localPosition = Vector3.zero;
            _obj.transform.localRotation = Quaternion.identity;
            _obj.layer = m_grid.transform.transform.parent.gameObject.layer;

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

            // icount is a float, so this is float division: with four entries the slider reads 0,
            // 0.25, 0.5 and 0.75, and it is hidden before it reaches 1.
            m_uislider.value = i / icount;

            if (i % 2 == 0)
            {
                m_uiLoading.text = "Wait Please for ! Loading" + i + "/" + icount + ".";
            }
            else
            {
                m_uiLoading.text = "Wait Please for ! Loading" + i + "/" + icount + "..";
            }

            yield return new WaitForEndOfFrame();
        }


        // Set only after every row is shown; OnEnable starts the coroutine again while this is
        // false, so disabling the object mid-load lets a second run begin.
        m_bFirst = true;

        m_uislider.gameObject.SetActive(false);
        m_uiLoading.enabled = false;
    }


    private void OnShowList(int index)
    {
        GameObject _obj = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/NTCodeElement"),
            Vector3.zero, Quaternion.identity);
        _obj.GetComponent<DHNTCodeElement>().m_uiContryName.text = DHGlobal.s_ScriptCSVPool.CountryCodeTb[index].unity_languge;
        _obj.GetComponent<DHNTCodeElement>().m_sprCountIcon.spriteName = DHGlobal.s_ScriptCSVPool.CountryCodeTb[index].icon_name;
        // The click parameter holds the row's icon_name, which is the value SetSelectCountry
        // matches against.
        _obj.GetComponent<DHNTCodeElement>().m_sprCheckBox.GetComponent<LVUIEventListener>().m_OnClickParam = DHGlobal.s_ScriptCSVPool.CountryCodeTb[index].icon_name;
        _obj.GetComponent<DHNTCodeElement>().m_sprCheckBox.enabled = false;

        // New entries stay inactive and unticked until the second pass of IEShowList activates
        // them.
        _obj.SetActive(false);
        _obj.transform.parent = m_grid.transform;
        m_EnemyStore.Add(_obj);
    }

    public void SetSelectCountry(string strCode)
    {
        // Uses string equality. Every entry whose click parameter equals strCode is ticked and the
        // code is saved under "countrycode", and all other entries are unticked. If nothing
        // matches, every entry ends unticked and nothing is saved.
        for(int i = 0; i < m_EnemyStore.Count; i++)
        {
            GameObject _obj = (GameObject)m_EnemyStore[i];

            if(_obj.GetComponent<DHNTCodeElement>().m_sprCheckBox.GetComponent<LVUIEventListener>().m_OnClickParam == strCode)
            {
                _obj.GetComponent<DHNTCodeElement>().m_sprCheckBox.enabled = true;
                TPlayerPrefs.SetString("countrycode", strCode);
            }else
            {
                _obj.GetComponent<DHNTCodeElement>().m_sprCheckBox.enabled = false;
            }
        }
    }        
}
