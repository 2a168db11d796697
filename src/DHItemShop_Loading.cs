/*
 * Shows the shop's loading indicator. Each frame it spins a sprite clockwise and can show a
 * network message in the label.
 */
using UnityEngine;

/// <summary>
/// 상점 로딩 중임을 알리는 메시지.
/// </summary>
public class DHItemShop_Loading : MonoBehaviour
{
	public UILabel m_Text = null;
	public UISprite m_sprLoagding = null;
	
	private float t = 0;
	void Start()
	{
	
	}
	
	void Update()
	{
		// t increases by 100 per second of frame time, so the spinner turns about 100 degrees per
		// second whatever the frame rate.
		t += Time.deltaTime * 100;
		m_sprLoagding.transform.rotation = Quaternion.Euler(0, 0, -t);
	}

	public void OnShowMessage_NetWoking(string n)
	{
		m_Text.text = n;
	}
}
