using UnityEngine;

/// <summary>
/// Level list of the explore mode select screen. The chosen level is saved as "ExploreLv", which
/// EXploreChapter.OnGotoExplore reads, and the highlight moves onto its step button.
/// </summary>
public class UIGridExploreStep : MonoBehaviour
{
	public GameObject[]	m_objSteps;
	public Transform	m_SelectedSpark;

	/// <summary>
	/// InLv is 1-based: level 1 is the first step button.
	/// </summary>
	public void SetSelectec(int InLv)
	{
		TPlayerPrefs.SetInt("ExploreLv", InLv);

		if (m_SelectedSpark == null || m_objSteps == null)
			return;
		if (InLv < 1 || InLv > m_objSteps.Length)
			return;
		m_SelectedSpark.parent = m_objSteps[InLv - 1].transform;
		m_SelectedSpark.localPosition = Vector3.zero;
	}
}
