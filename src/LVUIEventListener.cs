using UnityEngine;

/// <summary>
/// Click relay on an NGUI button. NGUI sends OnClick to the button's GameObject; the click is
/// broadcast through LVEventListener under the GameObject's name, with m_OnClickParam as the
/// argument when one is set. A button named "OnSkip" thus calls OnSkip() on every listener
/// registered for "OnSkip", and a world-map stage button with parameter "1_3" passes "1_3".
/// </summary>
public class LVUIEventListener : MonoBehaviour
{
	public string m_OnClickParam;

	void OnClick()
	{
		if (string.IsNullOrEmpty(m_OnClickParam))
		{
			LVEventListener.Broadcast(gameObject.name);
		}
		else
		{
			LVEventListener.Broadcast(gameObject.name, m_OnClickParam);
		}
	}
}
