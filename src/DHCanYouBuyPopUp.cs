using UnityEngine;

public class DHCanYouBuyPopUp : MonoBehaviour {

	public GameObject AnimOffset;

	public UILabel m_uilabel_contents;
	public UILabel m_uilabel_Title;
	public UILabel m_uiLabel_OK;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetSendTextPopUp( string str, string Title, string InOk)
	{
		// Turns each literal backslash followed by n into a real line break.
		m_uilabel_contents.text = str.Replace("\\n","\n");
		m_uilabel_Title.text = Title;
		m_uiLabel_OK.text = InOk;
	}
}
