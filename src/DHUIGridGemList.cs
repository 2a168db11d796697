/*
 * Rebuilds the gem shop grid whenever the object is enabled. It destroys the old rows, then
 * instantiates seven Item_Gem prefabs and fills each one from the parallel arrays below by index.
 * Finally it resets the scroll view and notifies the item shop of a button press.
 */
using UnityEngine;
using DungeonDLL;

/// <summary>
/// Item shop page 에서 GridList : - 머리 부분 보석 상점
/// </summary>
public class DHUIGridGemList : MonoBehaviour 
{
    public UIGrid m_grid;
    protected UIScrollView m_PanelDragger;
    public GameObject m_objManger = null;
	public DHItemShopLoadText m_DHItemShopLoadText = null;
	
	/// <summary>
	/// The arrays in this group are parallel by index, and each holds seven entries.
	/// OnSendDataPoint uses indexes 0 to 6, so any new tier must be added to every array.
	/// </summary>
	private readonly int[]		price			= new int[] {1000,3300,5500,11000,33000,55000,110000};
	private readonly string[]	price_Ios_han	= new string[] {"0.99","3.29","5.49","10.99","36.29","54.99","109.99"};
	private readonly string[]	priceIos		= new string[] {"0.99","2.99","4.99","9.99","32.99","49.99","99.99"};
	private readonly string[]	priceAos		= new string[] {"0.99","2.84","4.74","9.47","28.42","47.41","94.82"};
	/// <summary>
	/// Every row's title is NeedGem plus the localized gem word, and every row's explanation uses
	/// BonusGem. For example, index 3 gives a title of 240 gems and an explanation mentioning 200
	/// more gems.
	/// </summary>
	private readonly int[]		NeedGem			= new int[] {30,60,110,240,720,1300,2600};
	private readonly int[]		BonusGem		= new int[] {20,40,100,200,260,400,2000};
    public string[] uiGemImge = new string[] { "3jem", "3jem", "5jem", "10jem", "30jem", "30jem", "30jem"};
	
	/// <summary>
	/// These strings are shown as-is in each row's green-stone and soul-stone labels.
	/// </summary>
	private string[]	m_greenstone = new string[] { "10", "20", "50", "100", "250", "500", "1000"};
	private string[]	m_souldstone = new string[] { "1", "2", "3", "4", "7", "70", "140"};

    void OnEnable()
    {
		// ClearGrid runs before m_grid is looked up. On the first enable it returns false, unless
		// m_grid was set in the inspector.
		ClearGrid();
		m_grid = transform.GetComponent<UIGrid>();
		m_PanelDragger = transform.parent.GetComponent<UIScrollView>();

        OnSetUIGridList();
        // Moves the scroll view's parent back to the world origin after the rows are rebuilt.
        transform.parent.transform.position = Vector3.zero;
		DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.BUTTON_PRESS);
    }

    void Start()
    {
    }
	
	/// <summary>
	/// Grid 안에 아이템을 지워 버린다.
	//  - 메크로 화면에서 전체화면으로 갈때 Grid 리스트 닥터리 상태라서 꺼짐.
	//  - 그래서 Grid 리스트 다시 세팅하기 위해서 아이템 갱신을 위해서 한번 지웠다가 다시 불러오기.
	/// </summary>
	/// <returns>
	/// 잇으면 true 없으면 false
	/// </returns>
	public bool ClearGrid()
    {
        // Returns false without touching anything when there is no grid to clear.
        if (m_grid == null)
            return false;
		
		// Destroy takes effect at the end of the frame, so the old children are still present when
		// Reposition runs below.
		foreach(Transform child in m_grid.transform)
			UnityEngine.Object.Destroy(child.gameObject);
		
		if (m_PanelDragger != null)
			m_PanelDragger.ResetPosition();
		m_grid.GetComponent<UIGrid>().Reposition();
		m_grid.transform.parent.GetComponent<UIPanel>().Refresh();
		return true;
    }

    public void OnSetUIGridList()
    {
		if (m_DHItemShopLoadText == null)
		{
			m_DHItemShopLoadText = m_objManger.GetComponent<DHItemShopLoadText>();
		}
		
        // Adds one row per tier. The count 7 must match the length of the price arrays.
        for ( int i = 0 ; i < 7 ; i++ )
            OnSendDataPoint( i );
    }

    public void OnSendDataPoint( int index )
    {

		GameObject instObj = (GameObject)Instantiate((GameObject)PNGResourceLoader.GetPrefab("UIGrid/Item_Gem"),
											Vector3.zero, Quaternion.identity);


		instObj.GetComponent<DHItemGoldShop>().uilabel_Title.text = NeedGem[index].ToString() + m_DHItemShopLoadText.GetList(eItemShoptxt.GEM);
		
		// Korean language shows the integer price array, for example "unit  11000" at index 3.
		// Every other language shows priceAos, for example "unit  9.47".
		if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
		{
				instObj.GetComponent<DHItemGoldShop>().uilabel_Price.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PRICE_UNIT) +"  "+  price[index];
		}
		else
		{	
				instObj.GetComponent<DHItemGoldShop>().uilabel_Price.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PRICE_UNIT) +"  "+ priceAos[index];
		}
		
		instObj.GetComponent<DHItemGoldShop>().uiExplain.text =   m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_TIME_BUY) +"\n"+ BonusGem[index] + " "+ m_DHItemShopLoadText.GetList(eItemShoptxt.MORE_GEM) ;
        instObj.GetComponent<DHItemGoldShop>().uiExplain.fontSize = 25;
		instObj.GetComponent<DHItemGoldShop>().sprMain.spriteName = uiGemImge[index];
		instObj.GetComponent<DHItemGoldShop>().m_GreenStones.text = m_greenstone[index];
		instObj.GetComponent<DHItemGoldShop>().m_SouldStones.text = m_souldstone[index];
		
		// The click parameter is always the Korean integer price as a string, whatever the display
		// language.
		instObj.GetComponent<DHItemGoldShop>().m_Listener.GetComponent<LVUIEventListener>().m_OnClickParam = price[index].ToString();
		
		// The row is parented first, then scale, position and rotation are reset to local
		// identity. It also takes the panel's layer so that the panel's camera renders it.
		instObj.transform.parent = m_grid.transform;
		instObj.transform.localScale = Vector3.one;
		instObj.transform.localPosition = Vector3.zero;
		instObj.transform.localRotation = Quaternion.identity;
		instObj.layer = m_grid.transform.parent.gameObject.layer;

        // Asks UIGrid to lay the rows out again on its next update, instead of immediately.
        m_grid.repositionNow = true;

        m_PanelDragger.ResetPosition();
    }
}
