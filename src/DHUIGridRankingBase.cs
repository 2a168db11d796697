/*
 * Base component for ranking grids that rebuilds its rows on every enable by clearing the grid,
 * resolving its references, and calling the overridable OnSetUIGridList. Subclasses supply
 * SetStart, OnSetUIGridList and OnReceiveDataFromServer, and the base versions do nothing.
 */
using UnityEngine;

public class DHUIGridRankingBase : MonoBehaviour {
	
	public UIGrid 	m_grid;
	protected UIScrollView m_PanelDragger;
	protected string[] strReceveData;
	protected DHCrackOfTimeLobby m_CrackOfTimeLobby;
	public GameObject m_objCrackOfTimeLobby;
	/// <summary>
	/// ClearGrid runs before Initialize, so on the first enable it clears only if m_grid was
	/// already assigned.
	/// </summary>
	void OnEnable () 
	{
		ClearGrid();
		Initialize();
		OnRefresh();
	}

	public virtual void OnSetUIGridList()
	{
	}

	public bool ClearGrid()
	{
		if(m_grid == null)
			return false;
		foreach( Transform child in m_grid.transform )
		{
			Destroy(child.gameObject);
		}
		
		// A missing scroll view is tolerated, and in that case the reposition and refresh still
		// run.
		if (m_PanelDragger != null)
			m_PanelDragger.ResetPosition();
		m_grid.transform .GetComponent<UIGrid>().Reposition();
		m_grid.transform.parent.GetComponent<UIPanel>().Refresh();
		
		return true;
	}

	protected void OnRefresh()
	{
		OnSetUIGridList();
	}
	
	void Start () 
	{
		SetStart();
	}

	protected virtual void SetStart()
	{}
	
	void Update () 
	{
	}

	public virtual void Initialize()
	{
		m_grid = this.transform.GetComponent<UIGrid >();
		m_PanelDragger = transform.parent.GetComponent<UIScrollView >();
		if(null == m_CrackOfTimeLobby)
		{
			m_CrackOfTimeLobby = m_objCrackOfTimeLobby.GetComponent<DHCrackOfTimeLobby>();
		}
	}

	public virtual void OnReceiveDataFromServer(string w,string face,string strNo,string strName,string strKillCount,string strPlayTime,string strCurrentTime)
	{}
}
