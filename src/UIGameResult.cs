using UnityEngine;

/// <summary>
/// Result board of a battle. It holds the item atlases, one per eParts value, that the reward
/// icons are drawn from.
/// </summary>
public class UIGameResult : MonoBehaviour
{
	public UIAtlas[] m_uiAtlas;

	/// <summary>
	/// Returns null for an order outside the array, which leaves the sprite with no atlas.
	/// </summary>
	public UIAtlas GetAtals(int Order)
	{
		if (m_uiAtlas == null || Order < 0 || Order >= m_uiAtlas.Length)
			return null;

		return m_uiAtlas[Order];
	}
}
