using UnityEngine;

public class DHNTCodeElement : MonoBehaviour {

	public UILabel m_uiContryName;
	public UISprite m_sprCountIcon;
	public UISprite m_sprCheckBox;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
