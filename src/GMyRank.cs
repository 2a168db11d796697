using UnityEngine;

/// <summary>
/// Shows the player's own ranking row. It reads rank, name and score from TPlayerPrefs, with 0 or
/// an empty string when a key is missing. It shows the social profile photo when one is known;
/// otherwise it shows a grade background and face sprite taken from stored equipment.
/// </summary>
public class GMyRank : MonoBehaviour {
	private float fLoadingCircle = 0;
	public UILabel m_uiRank;
	public UILabel m_uiName;
	public UILabel m_uiScore;


		public UISprite m_sprBGLevel;
		public UISprite m_sprFace;
		public UITexture m_imgPhoto;

	public UILabel m_uiRankDebug;
	private float fr,fg,fb;
	// Use this for initialization
	void Start () {
		MyRank ();
	}
	public void MyRank()
	{
		m_uiRank.text = TPlayerPrefs.GetInt("MyRank",0).ToString();
		m_uiName.text = TPlayerPrefs.GetString("MyName",string.Empty);
		m_uiScore.text = TPlayerPrefs.GetLong("MyScore",0).ToString();

		// The parts have no separators. A rank of 3, an empty name and a score of 0 give
		// "rank:3name:myscore:0".
		m_uiRankDebug.text = "rank:"+TPlayerPrefs.GetInt("MyRank",0)
					+"name:"+TPlayerPrefs.GetString("MyName",string.Empty)
					+"myscore:"+TPlayerPrefs.GetLong("MyScore",0);
		if(Social.localUser.image != null)
		{
			SingltonBase<DHGlobal>.Instance.g_MyUIPhoto = new Texture2D(Social.localUser.image.width,Social.localUser.image.height, TextureFormat.RGB24, false);
			// The global ends up referencing the social image itself. The new Texture2D from the
			// line above is replaced.
			SingltonBase<DHGlobal>.Instance.g_MyUIPhoto = Social.localUser.image;
		}
		// g_MyUIPhoto lives in the global, so a photo stored on an earlier call is still used when
		// the social image is null now.
		if(SingltonBase<DHGlobal>.Instance.g_MyUIPhoto != null)
		{
						m_sprBGLevel.enabled = false;
						m_sprFace.enabled = false;
						m_imgPhoto.enabled = true;
						m_imgPhoto.mainTexture = SingltonBase<DHGlobal>.Instance.g_MyUIPhoto;
				
		}else
		{
						m_imgPhoto.enabled = false;
						m_sprBGLevel.enabled = true;
						m_sprFace.enabled = true;

						
						
						// The stored grade integer is cast to eItemClass, and 0 is used when the
						// key is missing. DHReInforce maps that grade to a background sprite name.
						eItemClass rr = (eItemClass)TPlayerPrefs.GetInt("W_HM_Grade",0);
						m_sprBGLevel.spriteName = DHReInforce.GetSprClassName(rr,false);
						m_sprFace.spriteName = TPlayerPrefs.GetString("W_HM_ItemName",string.Empty);
		}
	}

	void Update () {

	}
}
