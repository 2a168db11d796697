/*
 * Builds a scrollable list of ten boss raid stages, one prefab row per stage. Each row is filled
 * from the shared CSV boss raid table and from localized text, and is locked unless a stored score
 * for that stage is above zero. OnEnable calls Initialze, which resolves the grid, scroll view and
 * text source, loads the CSV pool if it is missing, then adds rows 1 through 10 in order.
 * OnDisable destroys the rows again, so each enable rebuilds the list from the current saved
 * scores.
 */
using UnityEngine;

public class DHUIGridBossRaidScene : MonoBehaviour {
	
	public  Transform  		m_BossRaidLobbyManager;
	public UIGrid 	m_grid;
	protected UIScrollView m_PanelDragger;
	private DHBossRaidLoadText m_DHBossRaidLoadText;

	void Start () {

		// Registered here and removed in OnDestroy, so the listener lives exactly as long as this
		// component.
		LVEventListener.AddListener("MovetoBossScene", this);
		m_grid = this.transform.GetComponent<UIGrid >();
		m_PanelDragger = transform.parent.GetComponent<UIScrollView >();
		if(m_DHBossRaidLoadText == null)
		{
			m_DHBossRaidLoadText = m_BossRaidLobbyManager.GetComponent<DHBossRaidLoadText>();
		}
	}

	/// <summary>
	/// Unity runs OnEnable before Start on first activation, which is why Initialze resolves its
	/// own references instead of relying on Start.
	/// </summary>
	void OnEnable () {
		Initialze();
	}

	public bool ClearGrid()
	{
		// With no grid this returns false before touching the scroll view or panel.
		if(m_grid == null)
			return false;
		foreach( Transform child in m_grid.transform )
		{
			// Destroy takes effect at the end of the frame, so the children still exist when
			// Reposition runs below.
			Destroy(child.gameObject);
		}
		
		m_PanelDragger.ResetPosition();
		m_grid.transform .GetComponent<UIGrid>().Reposition();
		m_grid.transform.parent.GetComponent<UIPanel>().Refresh();
		return true;
	}

	void OnDisable()
	{
		ClearGrid();
	}

	void OnDestroy()
	{
		LVEventListener.RemoveListener("MovetoBossScene", this);
	}

	public void Initialze()
	{
		if(m_grid == null)
		{
			m_grid = this.transform.GetComponent<UIGrid >();
		}
		
		if(m_PanelDragger == null)
		{
			m_PanelDragger = transform.parent.GetComponent<UIScrollView >();
		}
		if(m_DHBossRaidLoadText == null)
		{
			m_DHBossRaidLoadText = m_BossRaidLobbyManager.GetComponent<DHBossRaidLoadText>();
		}
		// The pool is a shared global created once; every row reads BossRaidTable[index] from it,
		// so it must be loaded before OnSetUIGridList runs.
		if(DHGlobal.s_ScriptCSVPool ==null)
		{
			DHGlobal.s_ScriptCSVPool = new DHCSVDataPool();
			DHGlobal.s_ScriptCSVPool.LoadCSV();
		}
		// The warrior's score key has no suffix, while other players append their index: for stage
		// 3 and player index 2 the key is "max_normal_score3_9_2". A missing key reads as 0, which
		// leaves the stage locked.
		if(PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
		{
			// Indices 1 to 10 are used directly as table keys, so the table must contain all ten
			// entries.
			for(int i = 1; i <= 10; ++i)
			{
				if(TPlayerPrefs.GetInt("max_normal_score"+i+"_9", 0) >0)
				{
					OnSetUIGridList(i,false);
				}
				else
				{
					OnSetUIGridList(i,true);
				}
			}
		}	
		else
		{
			for(int i = 1; i <= 10; ++i)
			{
				if(TPlayerPrefs.GetInt("max_normal_score"+i+"_9_"+(int)DHGlobal.g_CurrentPlayerIndex, 0) >0)
				{
					OnSetUIGridList(i,false);
				}
				else
				{
					OnSetUIGridList(i,true);
				}
			}
		}
	}

	public void OnSetUIGridList(int index ,bool InbLock)
	{
		// Every field below is set through the BossRaidList component on the new row.
		GameObject item = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/BossRaid_Element"), Vector3.zero, Quaternion.identity);
		
		item.GetComponent<BossRaidList>().m_SceneName = DHGlobal.s_ScriptCSVPool.BossRaidTable[index].BossSceneName;
		item.GetComponent<BossRaidList>().StageIndex = index;
		item.GetComponent<BossRaidList>().m_uilabelBossRewardLv.text = GetRewad(DHGlobal.s_ScriptCSVPool.BossRaidTable[index].strReward, DHGlobal.s_ScriptCSVPool.BossRaidTable[index].strRewardLv);
		// This produces the hero score text, a newline and "1~" followed by the stage's HeroScore
		// value.
		item.GetComponent<BossRaidList>().m_uilabelHeroScore.text =m_DHBossRaidLoadText.GetList(eBossRaidtxt.HERO_SCORE) + "\n1~" + DHGlobal.s_ScriptCSVPool.BossRaidTable[index].HeroScore;
		item.GetComponent<BossRaidList>().m_uilabelButton.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.ATTACK);
	
		item.GetComponent<BossRaidList>().m_sprBossStageBG.spriteName = DHGlobal.s_ScriptCSVPool.BossRaidTable[index].sprBoss;
		// Stages 5 and above use the "popup" background, while stages 1 to 4 use "bg".
		if(5 <= index)
		{
			item.GetComponent<BossRaidList>().m_bg.spriteName = "popup";
		}
		else
		{
			item.GetComponent<BossRaidList>().m_bg.spriteName = "bg";
		}
	
		// A locked row shows the lock object and hides the attack button, and an unlocked row does
		// the reverse.
		if(InbLock)
		{
			item.GetComponent<BossRaidList>().m_objLock.SetActive(true);
			item.GetComponent<BossRaidList>().m_objButton.SetActive(false);
		}
		else
		{
			item.GetComponent<BossRaidList>().m_objLock.SetActive(false);
			item.GetComponent<BossRaidList>().m_objButton.SetActive(true);
		}
		// The Korean setting picks the hangle column, and any other language falls back to the
		// english column.
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
		{
			item.GetComponent<BossRaidList>().m_uiLabeLimiLevel.text = DHGlobal.s_ScriptCSVPool.BossRaidTable[index].hangle;
		}
		else
		{
			item.GetComponent<BossRaidList>().m_uiLabeLimiLevel.text = DHGlobal.s_ScriptCSVPool.BossRaidTable[index].english;
		}
		
		// The local transform is reset after parenting so that UIGrid alone decides the row's
		// position, and the layer copies the panel's so the panel renders the row.
		item.transform.parent = m_grid.transform;
		item.transform.localScale = Vector3.one;
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.identity;
		item.layer = m_grid.transform.parent.gameObject.layer;
		
		if(m_grid == null)
		{
			m_grid = this.transform.GetComponent<UIGrid >();
		}
		
		if(m_PanelDragger == null)
		{
			m_PanelDragger = transform.parent.GetComponent<UIScrollView >();
		}
		// repositionNow defers the layout to the grid's next update, so all ten rows added in one
		// Initialze pass are laid out together.
		m_grid.repositionNow = true;
		m_PanelDragger.ResetPosition();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// This maps a reward type (wp, rg, armor, gem) and a grade (B, A, S) to a label made of the
	/// type text, a grade range ending at that grade, and the GET text. For example ("gem","A")
	/// gives GEM text + "\n (B~A)" + GET text. Any other pair returns null.
	/// </summary>
	private string GetRewad(string RewadType , string rewardLv)
	{
		switch (RewadType) 
		{
		case "wp":
			switch(rewardLv)
			{
			case "B":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.WP) +"\n (C~B)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			case "A":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.WP) +"\n (B~A)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			case "S":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.WP) +"\n (A~S)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			}
			break;
			
		case "rg":
			switch(rewardLv)
			{
			case "B":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.RG) +"\n (C~B)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			case "A":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.RG) +"\n (B~A)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			case "S":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.RG) +"\n (A~S)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			}
			break;
		case "armor":
			switch(rewardLv)
			{
			case "B":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.ARMOR) +"\n (C~B)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			case "A":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.ARMOR) +"\n (B~A)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			case "S":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.ARMOR) +"\n (A~S)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			}
			break;
		case "gem":
			switch(rewardLv)
			{
			case "B":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.GEM) +"\n (C~B)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			case "A":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.GEM) +"\n (B~A)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			case "S":
				return m_DHBossRaidLoadText.GetList(eBossRaidtxt.GEM) +"\n (A~S)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
			}
			break;
		}
		return null;
	}
}
