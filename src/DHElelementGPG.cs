using UnityEngine;

/// <summary>
/// One row of the world ranking list. DHGPGUIGrid fills its labels and face images.
/// </summary>
public class DHElelementGPG : MonoBehaviour 
{		
	float fLoadingCircle = 0;

	public UILabel m_uiRank;
	public UILabel m_uiName;
	public UILabel m_uiScore;

	public UISprite m_sprFace;
	public UITexture m_imgPhoto;

	float fr;
	float fg;
	float fb;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
