/*
 * A popup whose SetText fills the title, the content and an optional OK button label. In the
 * content, each literal backslash-n pair becomes a real line break.
 */
using UnityEngine;

public class DHworldMap_NotiPopUp : MonoBehaviour {

    public Animation m_Animation;

    public UILabel m_uiTitle;

    public UILabel m_uiContent;

    public UILabel m_uiOKBtn;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void SetText(string Content,string strOk,string strTitle)
    {
        m_uiTitle.text = strTitle;
        m_uiContent.text = Content.Replace("\\n", "\n"); 
        if (m_uiOKBtn != null)
        {
            m_uiOKBtn.text = strOk;
        }
    }
}
