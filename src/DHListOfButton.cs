/*
 * On start, fills six labels with consecutive shop text entries beginning at POP00030200, turning
 * literal backslash-n sequences into real line breaks.
 */
using UnityEngine;

public class DHListOfButton : MonoBehaviour 
{
	public DHItemShopLoadText m_DHItemShopLoadText = null;
	public GameObject m_objManger =null;
	public UILabel[] m_uilabel;
	
	void Start () 
	{ 
		if (m_DHItemShopLoadText == null)
		{
			// Falls back to the DHItemShopLoadText component on m_objManger, which must then be
			// assigned.
			m_DHItemShopLoadText = m_objManger.GetComponent<DHItemShopLoadText>();
		}
		
		for (int i = 0; i < 6; i++)
		{
			m_uilabel[i].text =  m_DHItemShopLoadText.GetList(eItemShoptxt.POP00030200+i).Replace(@"\n","\n");
		}
	}
	
	void Update () 
	{
	
	}
}
