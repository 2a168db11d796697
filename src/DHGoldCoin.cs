/*
 * A dropped gold coin. It plays its spawn animation, snaps its parent down if it is high, and
 * after 1.5 seconds becomes collectable and is tagged "Item". On the first touch it posts a sound,
 * rolls an amount, sends that amount to the player, and hands it to a DHGoldCoinup popup. Then it
 * deactivates itself.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
//DHGoldCoin
public class DHGoldCoin : MonoBehaviour {
	public GameObject objAnim;
	/// <summary>
	/// Set on the first collection; MoveScene ignores every later call, so each coin pays out once.
	/// </summary>
	private bool m_InbEnter;
	// Use this for initialization
	void Start () {
		StartCoroutine ("OnStartCollider");
	}
	IEnumerator OnStartCollider() {
		m_InbEnter = false;
		this.GetComponent<Animation>().Play("coin");
		yield return new WaitForSeconds (0.8f);

		if (this.transform.parent.transform.position.y >= 1) 
			{
			// The new parent position takes the coin's own x and z with y 0.2.
			Vector3 vec = this.transform.position;
			this.transform.parent.transform.position = new Vector3 (vec.x, 0.2f, vec.z);
		}
		yield return new WaitForSeconds (0.7f);
		this.GetComponent<BoxCollider>().enabled = true;
		this.gameObject.tag = "Item";
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player") {
			MoveScene (true);
						
		}
	}
	
	/// <summary>
	/// Raises the trigger stay event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerStay (Collider other)
	{
			// This has no tag check: any collider that stays inside the trigger counts, and the
			// m_InbEnter guard keeps it to one payout.
			MoveScene (true);
	}
	
	/// <summary>
	/// Raises the trigger exit event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player") {
			MoveScene (false);
						
		}
	}
	void MoveScene (bool InbEnter)
	{
		if (InbEnter) {
			if (m_InbEnter == true)
				return;
			m_InbEnter = InbEnter;
			StartCoroutine ("OnGoldUp");
				}
		
	}
	IEnumerator OnGoldUp() {
		SNDCoin ();
		// Dropping the "Item" tag set in OnStartCollider stops the coin from being matched by that
		// tag while it finishes.
		this.gameObject.tag = "Untagged";
		GameObject m_GoldPoint = (GameObject)Instantiate (PNGResourceLoader.GetPrefab ("FX/GoldCoinUp"), Vector3.zero, Quaternion.identity);
		m_GoldPoint.transform.parent = this.transform.parent.transform.parent;
		m_GoldPoint.SetActive (true);	

				this.gameObject.GetComponent<BoxCollider>().enabled = false;
		// The normal roll is 20 to 99. In EXPLORE_FOR_PET with g_CrackOfDiamond above 0, the range
		// becomes 100 to 999.
		int rnd = Random.Range(20,100);
		if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET && DHGlobal.Instance.g_CrackOfDiamond > 0)
			rnd = Random.Range(100,1000);		
		DHNotificationCenter.instance.PostNotification ("OnPlayerGoldCoin", rnd);
		// The same rnd that was credited is shown, so the popup matches the gold added.
		m_GoldPoint.GetComponent<DHGoldCoinup>().SetAddPosition(this.transform,rnd);
		yield return new WaitForEndOfFrame ();
		this.gameObject.SetActive (false);
	}


   private void SNDCoin()
   {
	    DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SND_SHOW_GOLD);
   }
}
