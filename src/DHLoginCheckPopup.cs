using UnityEngine;

//////////////////////////////////////////////
/// <summary>
/// DH login check popup.
/// THIS IS FOR DETAIL INFORMTION 
/// EX) YOU SEE DETAIL information on the occuarnce of ERROR
/// </summary>
public class DHLoginCheckPopup : MonoBehaviour {
	
	public UILabel		m_uiTitle;
	public UILabel		m_uiContents;
	public UILabel		m_uiOK;

	//---------------------------------------------------------//
	//
	void Start () {
	
	}
	
	//---------------------------------------------------------//
	//
	void Update () {
	
	}

	//---------------------------------------------------------//
	//
	public void OnShowMessage( string Title , string Content , string OK ,bool btextRed = false )
	{
		m_uiTitle.text		= Title;
		if( btextRed )
		{
			m_uiContents.color = new Vector4( 255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f );
		}
		else
		{
			m_uiContents.color = new Vector4( 255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f );
		}
		m_uiContents.text	= Content;
		m_uiOK.text			= OK;
	}
}
