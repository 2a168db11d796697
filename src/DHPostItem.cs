using UnityEngine;

/// <summary>
/// Holds references to the post item's labels, sprite and button, which are assigned in the
/// inspector.
/// </summary>
public class DHPostItem : MonoBehaviour {

    public UILabel m_uimsgContext;

    public UILabel m_uiRestTimeShow;

    public UISprite m_GiftImg;

    public UILabel m_uiValue;

    public GameObject m_Button;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnClick()
    {
    }
}
