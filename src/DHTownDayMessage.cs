/*
 * Shows a message panel: OnMessageShow fills the texts and starts a coroutine that stretches the
 * background vertically over half a second, reveals the labels, and posts HELPER_FINISH after five
 * seconds. Each frame Update pulses the prompt's alpha, and a mouse release hides everything,
 * stops the coroutine and posts HELPER_FINISH itself.
 */
using System.Collections;
using UnityEngine;
using DungeonDLL;
public class DHTownDayMessage : MonoBehaviour
{
	public UILabel m_Message;

	public UISprite m_sprBg;

	public UILabel m_uiPressAnyKey;

	private float fAlpha;

	private bool bOrder;

	private float ft;

	public void OnMessageShow(string strPress, string msg)
	{
		this.m_sprBg.enabled = false;
		this.m_Message.enabled = false;
		this.m_Message.text = msg;
		this.m_uiPressAnyKey.text = strPress;
		base.StartCoroutine("OnShowMessage");
	}

	private IEnumerator OnShowMessage()
	{
		this.m_sprBg.enabled = true;
		float fTime = Time.time + 0.5f;
		float fscale = 0f;
		// This local ft shadows the field, so growing the background does not disturb the Fade
		// pulse; at twice deltaTime the scale reaches 1 after about 0.5 s, then is pinned to 1.
		float ft = 0f;
		while (fTime - Time.time > 0f)
		{
			fscale = Mathf.Lerp(0f, 1f, ft += Time.deltaTime * 2f);
			this.m_sprBg.transform.localScale = new Vector3(1f, fscale, 1f);
			yield return new WaitForEndOfFrame();
		}
		this.m_sprBg.transform.localScale = new Vector3(1f, 1f, 1f);
		this.m_uiPressAnyKey.enabled = true;
		this.m_Message.enabled = true;
		// HELPER_FINISH is posted here after five seconds, unless a tap in Update posts it first
		// and stops this coroutine.
		yield return new WaitForSeconds(5f);
		DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.HELPER_FINISH);
		yield break;
	}

	private void Update()
	{
		this.Fade(this.m_uiPressAnyKey);
		if (Input.GetMouseButtonUp(0))
		{
			this.m_uiPressAnyKey.enabled = false;
			this.m_sprBg.enabled = false;
			this.m_Message.enabled = false;
			base.StopCoroutine("OnShowMessage");
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.HELPER_FINISH);
		}
	}

	/// <summary>
	/// fAlpha, bOrder and ft persist across frames, so each call advances one pulse; each half
	/// lasts about 0.5 s.
	/// </summary>
	protected void Fade(UILabel m_InSprite)
	{
		m_InSprite.alpha = this.fAlpha;
		if (this.bOrder)
		{
			this.fAlpha = Mathf.Lerp(1f, 0f, this.ft += Time.deltaTime * 2f);
			if (this.ft >= 1f)
			{
				this.ft = 0f;
				this.bOrder = false;
			}
		}
		else
		{
			this.fAlpha = Mathf.Lerp(0f, 1f, this.ft += Time.deltaTime * 2f);
			if (this.ft >= 1f)
			{
				this.ft = 0f;
				this.bOrder = true;
			}
		}
	}
}
