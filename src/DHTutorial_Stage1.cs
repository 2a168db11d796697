using UnityEngine;

/// <summary>
/// Talk manager of the first stage's tutorial. The wall collider keeps the hero inside the
/// tutorial area; skipping or finishing the tutorial opens it (DHUITutorialManger) and ends the
/// talk, hiding every talk widget.
/// </summary>
public class DHTutorial_Stage1 : DHBossStageTalkBase
{
	public GameObject m_TutorialWallCollider;

	public void OnFinishTutorialAll()
	{
		StopAllCoroutines();
		m_bTalkFinish = false;
		m_sprWarrior.enabled = false;
		m_sprSara.enabled = false;
		m_objBG.SetActive(false);
		m_PubTalk.enabled = false;
		m_uiPressAniKey.enabled = false;
	}
}
