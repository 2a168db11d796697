using UnityEngine;

public class DHBossStageOnClick : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// NGUI click handler. The parent must carry BossRaidList. The stage index is stored globally
	/// before posting, so listeners read the new stage.
	/// </summary>
	void OnClick()
	{
		SingltonBase<DHGlobal>.Instance.g_BossStageIndex = transform.parent.GetComponent<BossRaidList>().StageIndex;
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnBossRaide", BossState.SELECT_CHACTER);			
	}
}
