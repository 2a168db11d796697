/*
 * Animates a connecting indicator. The loading sprite spins about Z at 100 degrees per second, and
 * the label cycles through Connect with zero to three dots.
 */
using UnityEngine;

using DungeonDLL;

public class DHCommnunication : MonoBehaviour
{
    public UISprite UILoadingImage;
	public UILabel m_text;
	float t=0;
	float df = 0;
	int nCount =0;
	string[] m_str = { "Connect","Connect.", "Connect..", "Connect..."};
    // Use this for initialization
    void Start()
    {
		t = 0;
		nCount = 0;
		df = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }

	void LateUpdate()
	{
		t+=Time.deltaTime * 100.0f;
		df +=Time.deltaTime;

		if(df > 2.05f)
			df = 0.0f;
		
		UILoadingImage.transform.rotation = Quaternion.Euler(0, 0, t);
		m_text.text = m_str[nCount];
		
		// df wraps every 2.05 seconds and each half-second band picks a text, so df = 1.2 gives
		// index 2. The label was set above, so it shows last frame's index.
		if(df>0.5f)nCount = 1;
		if(df>1.0f)nCount = 2;
		if(df>1.5f)nCount = 3;
		if(df<=0.5f)nCount = 0;
	}
}
