/*
 * Shows a fraud notice when this page starts and reports the current player to the server, using
 * the blacklist-count address from DHGlobal. Start localizes the notice popup's text through
 * DHTitleLoadText, starts the IESendJoinCount upload coroutine and shows the top-left banner. It
 * registers for "OnExitGame", which posts an ad-start notification, and it unregisters in
 * OnDestroy.
 */
using System.Collections;
using DungeonDLL;
using UnityEngine;

public class DHFraudPage : MonoBehaviour
{
	private DHTitleLoadText m_DhtitleLoadText;

	public GameObject m_objFraudManager;

	private void OnDestroy()
	{
		LVEventListener.RemoveListener("OnExitGame", this);
	}

	private void Start()
	{
		StartCoroutine(SingltonBase<DHGlobal>.Instance.CreateFullscreenButtons());
		LVEventListener.AddListener("OnExitGame", this);
		// The text loader must be fetched before the popup text is set, because all three strings
		// come from it.
		m_DhtitleLoadText = base.GetComponent<DHTitleLoadText>();
		m_objFraudManager.SetActive(true);
		m_objFraudManager.GetComponent<DHworldMap_NotiPopUp>().SetText(m_DhtitleLoadText.GetList(eTitle.FRAUD_NOTIC), m_DhtitleLoadText.GetList(eTitle.OK), m_DhtitleLoadText.GetList(eTitle.Title));
		StartCoroutine("IESendJoinCount");
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerShow();
		StartCoroutine(SingltonBase<DHGlobal>.Instance.CreateFullscreenButtons());
	}

	private IEnumerator IESendJoinCount()
	{
		WWWForm form = new WWWForm();
		string name = null;
		// For the first hero (WARRIOR) the generic "PlayerName" key is used; otherwise the per-slot
		// key, e.g. "curPlayername_2".
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			// With no saved value, the empty string is sent as the name.
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		}
		else
		{
			name = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
		}
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		// A missing member id is sent as 0.
		int member_id = TPlayerPrefs.GetInt("mem_id", 0);
		form.AddField("name", name);
		form.AddField("member_id", member_id);
		form.AddField("uuid", uuid);
		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.ADD_BLACKLIST_COUNT), form);
		// Suspends until the POST finishes; the reply is only logged, and errors are not checked.
		yield return webRequest;
		if (!string.IsNullOrEmpty(webRequest.text))
		{
			Debug.Log("webRequest:" + webRequest.text);
		}
		// Dispose releases the request once its text has been read.
		webRequest.Dispose();
	}

	private void OnExitGame()
	{
		Debug.Log("====================OnExitGame====================");
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.ADS_ITEMSHOP_GEM_REWARD);
	}

	private void Update()
	{
	}
}
