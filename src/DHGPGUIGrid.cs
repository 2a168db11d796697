/*
 * Fills an NGUI grid with world-rank rows built from values cached in TPlayerPrefs. Start
 * registers the tab and exit listeners, hides both banners and opens the all-time tab. Each tab
 * handler clears the grid, asks DHGlobal to load its score set and starts OnLoadingRank. That
 * coroutine spins the loading sprite until DHGlobal reports the load done or three seconds pass,
 * then rebuilds the rows through OnSetUIGridList and OnSendDataPoint and finally refreshes
 * GMyRank. Each row reads per-index keys and an optional photo from DHGlobal.g_UIPhoto.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
public class DHGPGUIGrid : MonoBehaviour 
{
	public UIGrid m_grid;
	public UIScrollView m_PanelDragger;
	public UISprite	m_LoadingBar;

	public GameObject m_objMyRank;

	public delegate void eIDDelegate(GameObject go, eID IneID);
	public eIDDelegate OnEventSound;	//효과음 딜레이 

	public UILabel DebugUI;
		
	/// <summary>
	/// Destroys every row. With no grid assigned it clears this object's own children and returns
	/// false without resetting the scroll view. Destroy is deferred, so the rows still exist during
	/// the Reposition call below.
	/// </summary>
	public bool ClearGrid()
	{
		if( m_grid == null )
		{
			foreach (Transform child in this.transform) 
			{
				Destroy( child.gameObject );
			}
			return false;
		}

		foreach (Transform child in m_grid.transform) 
		{
			Destroy( child.gameObject );
		}
		
		m_PanelDragger.ResetPosition();
		m_grid.Reposition();

		// Assumes the grid's parent carries a UIPanel.
		m_grid.transform.parent.GetComponent<UIPanel>().Refresh();

		return true;
	}

	/// <summary>
	/// Fills m_grid from this object and m_PanelDragger from its parent, but only where the
	/// inspector left them empty.
	/// </summary>
	public void Initialze()
	{
		if( m_grid == null )
		{
			m_grid = this.transform.GetComponent<UIGrid>();
		}

		if( m_PanelDragger == null )
		{
			m_PanelDragger = this.transform.parent.GetComponent<UIScrollView>();
		}
	}

	public void OnSetUIGridList()
	{
		// The row count is clamped to 1..100, so a stored 0 still builds one row and 250 builds
		// 100.
		int RankMax = TPlayerPrefs.GetInt("RankMax");

		if(RankMax <= 0)
		{
			RankMax = 1;
		}
		if(RankMax > 100)
		{
			RankMax = 100;
		}

		for(int index=0 ; index < RankMax ; ++index)
		{
			OnSendDataPoint(index);
		}
	}

	public void OnSendDataPoint(int index)
	{
		GameObject m_tempGameobject =null;
		
		// The keys use the row index, so row 3 reads RankScore_3, Rank_3 and RankName_3. The score
		// is read as a long.
		string strScore = TPlayerPrefs.GetLong("RankScore_" + index,0).ToString();
		
		m_tempGameobject = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/WorldRankElement"), new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);  
		m_tempGameobject.GetComponent<DHElelementGPG>().m_uiRank.text = TPlayerPrefs.GetInt("Rank_" + index,0).ToString();
		m_tempGameobject.GetComponent<DHElelementGPG>().m_uiName.text = TPlayerPrefs.GetString("RankName_" + index,string.Empty);
		m_tempGameobject.GetComponent<DHElelementGPG>().m_uiScore.text = strScore;
		
		
		// Each call replaces the debug text, so after the loop it shows only the last row.
		DebugUI.text = "num:"+index+
			"RankScore:"+strScore+
			"rank:"+TPlayerPrefs.GetInt("Rank_"+index,0)+
			"RankName_:" + TPlayerPrefs.GetString("RankName_"+index,string.Empty) +
			"score:" + strScore +
			"\n";
		//인덱스 별 사진선별
		if(SingltonBase<DHGlobal>.Instance.g_UIPhoto != null)
		{
			// A non-null photo at this index replaces the face sprite; otherwise the photo is
			// hidden and a sprite is chosen. The indexing assumes g_UIPhoto holds an entry for
			// every row index.
			if( SingltonBase<DHGlobal>.Instance.g_UIPhoto[index] != null )
			{
				m_tempGameobject.GetComponent<DHElelementGPG>().m_sprFace.enabled = false;
				m_tempGameobject.GetComponent<DHElelementGPG>().m_imgPhoto.mainTexture = SingltonBase<DHGlobal>.Instance.g_UIPhoto[index];
			}else{
				m_tempGameobject.GetComponent<DHElelementGPG>().m_imgPhoto.enabled = false;
				// The player's own row uses the stored W_HM_ItemName sprite. Other rows use "NONE"
				// when that stored name is "0" or empty, and otherwise a helmet named from the
				// last two score digits: 12345 gives "helmet_45" and 7 gives "helmet_7".
				if(TPlayerPrefs.GetBool("ThisIndexIsMe_" + index,false))
				{
					m_tempGameobject.GetComponent<DHElelementGPG>().m_sprFace.spriteName = TPlayerPrefs.GetString("W_HM_ItemName",string.Empty);
				}else{
					if( TPlayerPrefs.GetString("W_HM_ItemName",string.Empty)=="0" || string.IsNullOrEmpty(TPlayerPrefs.GetString("W_HM_ItemName",string.Empty)))
					{
						m_tempGameobject.GetComponent<DHElelementGPG>().m_sprFace.spriteName = "NONE";
					}else{
						string	strScore_lo = strScore.Length >= 2 ? strScore.Substring(strScore.Length-2,2) : strScore;
						m_tempGameobject.GetComponent<DHElelementGPG>().m_sprFace.spriteName = "helmet_"+strScore_lo;
					}
				}				
			}
		}else{
			
			// Makes the same sprite choice as above when no photo array exists.
			if(TPlayerPrefs.GetBool("ThisIndexIsMe_"+index,false))
			{
				m_tempGameobject.GetComponent<DHElelementGPG>().m_sprFace.spriteName = TPlayerPrefs.GetString("W_HM_ItemName",string.Empty);
			}else{
				if( TPlayerPrefs.GetString("W_HM_ItemName",string.Empty)=="0" || string.IsNullOrEmpty(TPlayerPrefs.GetString("W_HM_ItemName",string.Empty)))
				{
					m_tempGameobject.GetComponent<DHElelementGPG>().m_sprFace.spriteName = "NONE";
				}else{
					string	strScore_lo = strScore.Length >= 2 ? strScore.Substring(strScore.Length-2,2) : strScore;
					m_tempGameobject.GetComponent<DHElelementGPG>().m_sprFace.spriteName = "helmet_"+strScore_lo;
				}
			}
		}
		
		// The row is instantiated at the world origin, so after it is parented its scale, position
		// and rotation are reset to local identity values.
		m_tempGameobject.transform.parent = m_grid.transform;
		
		m_tempGameobject.transform.localScale = Vector3.one;
		m_tempGameobject.transform.localPosition = Vector3.zero;
		m_tempGameobject.transform.localRotation = Quaternion.identity;
		// Takes the layer of the grid's parent.
		m_tempGameobject.layer = m_grid.transform.parent.gameObject.layer;
		
		// Flags the grid to lay out its children again instead of placing this row by hand.
		m_grid.repositionNow = true;
		
		m_PanelDragger.ResetPosition();
	}

	#region *GoogleWEB관련
	void OnDestroy()
	{	
		LVEventListener.RemoveListener("OnToday",this);
		LVEventListener.RemoveListener("OnWeekend",this);
		LVEventListener.RemoveListener("OnAllTime",this);
		LVEventListener.RemoveListener("onExitRankView",this);	
		return;
	}

	// Use this for initialization
	void Start () 
	{
		LVEventListener.AddListener("OnToday",this);
		LVEventListener.AddListener("OnWeekend",this);
		LVEventListener.AddListener("OnAllTime",this);
		LVEventListener.AddListener("onExitRankView",this);	

		OnAllTime();

		//광고를 감춘다.
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
	}
	
	void onExitRankView()
	{
		// The target scene name is stored before the loader scene is loaded.
		DHGlobal.m_LoadingSceneName = "DHWorldMap";
		UnityEngine.SceneManagement.SceneManager.LoadScene("DHLoaderScene");	
	}

	void OnToday()
	{
		//현재 리스트를 지운다 
		ClearGrid();
		//로더에게 TODAYTABLE을 긁으사						
		SingltonBase<DHGlobal>.Instance.OnShowLoadScoreDTOAY();
		//로딩시작			
		StartCoroutine("OnLoadingRank");
	}	

	void OnWeekend()
	{
		ClearGrid();
		SingltonBase<DHGlobal>.Instance.OnShowLoadScoreWEEK();
		StartCoroutine("OnLoadingRank");
	}

	void OnAllTime()
	{					
		ClearGrid();
		SingltonBase<DHGlobal>.Instance.OnShowLoadScore();
		//로딩로고가 부드럽게 돌아간다.
		StartCoroutine("OnLoadingRank");
	}
	
	/// <summary>
	/// Rotates the loading sprite by -450 degrees per second and wraps it to 360 when it drops
	/// below zero, which is 7.5 degrees per frame at 60 fps. After three seconds it stops waiting
	/// even if g_LoadingRankDone is still false and builds rows from whatever TPlayerPrefs holds.
	/// </summary>
	IEnumerator OnLoadingRank()
	{
		float	fLoadingCircle = 0;
		m_LoadingBar.enabled = true;
		float fTime = Time.time + 3.0f;
		while ( fTime - Time.time > 0.0f && SingltonBase<DHGlobal>.Instance.g_LoadingRankDone == false )
		{               	
			fLoadingCircle -= 450.0f * Time.deltaTime;         			
			m_LoadingBar.transform.rotation = Quaternion.Euler(0,0,fLoadingCircle);                         
			if ( fLoadingCircle < 0.0f ) 
			{ 
				fLoadingCircle = 360.0f; 
			}
			yield return new WaitForEndOfFrame();
		}
		m_LoadingBar.enabled = false;

		ClearGrid();
		Initialze();
		// This end-of-frame wait lets the deferred Destroy calls from ClearGrid finish before new
		// rows are added.
		yield return new WaitForEndOfFrame();
		OnSetUIGridList();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		// GMyRank on m_objMyRank is refreshed last, two end-of-frame waits after the rows are
		// created.
		m_objMyRank.GetComponent<GMyRank>().MyRank();
	}
	#endregion
}
