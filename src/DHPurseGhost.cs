using UnityEngine;
using DungeonDLL;

/// <summary>
/// What a purse turns into when nobody picked it up in time: it flies to the player, like DHGhost
/// homing in, and on reaching the player grants the purse's part the way picking up the purse does.
/// </summary>
public class DHPurseGhost : MonoBehaviour
{
	public eParts	m_eParts;
	public float	fSpeed = 6f;

	Transform	m_TargetTransform;
	bool		m_bDone;

	void Start()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player != null)
			m_TargetTransform = player.transform;
	}

	void Update()
	{
		if (m_TargetTransform == null || m_bDone)
			return;
		Vector3 target = m_TargetTransform.position + new Vector3(0f, 0.5f, 0f);
		transform.position = Vector3.MoveTowards(transform.position, target, fSpeed * Time.deltaTime);
		if ((transform.position - target).sqrMagnitude < 0.01f)
			OnStoreItem();
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
			OnStoreItem();
	}

	void OnStoreItem()
	{
		if (m_bDone)
			return;
		m_bDone = true;
		DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.GET_ITEM_INGAME);
		DHUtilityItem.TempAddItemToPlayer(m_eParts, DHUtilityItem.GetCurrentItemLevel());
		Destroy(gameObject);
	}
}
