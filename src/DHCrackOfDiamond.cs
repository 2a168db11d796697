/*
 * A crack-of-diamond pickup. For its first 2.3 seconds its collider is off, and during that time
 * it drops its parent to ground height if it spawned high. After that, a "Player" touching it
 * spawns an effect, posts GET_CRACK_OF_DIAMOND and hides the parent.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHCrackOfDiamond : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("OnStartCollider");
	}
	IEnumerator OnStartCollider() {
		this.GetComponent<BoxCollider>().enabled = false;
		// The collider stays off for 0.8 plus 1.5 seconds, so the pickup cannot be collected while
		// it settles.
		yield return new WaitForSeconds (0.8f);
		
		// Example: a parent at y 3 moves to y 0.2 and keeps its x and z. A parent already below 1
		// is left alone.
		if (this.transform.parent.transform.position.y >= 1) 
			{
			Vector3 vec = this.transform.parent.transform.position;
			this.transform.parent.transform.position = new Vector3 (vec.x, 0.2f, vec.z);
		}
		yield return new WaitForSeconds (1.5f);
		this.GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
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

			StartCoroutine ("OnCrackOfDiamondUp");
				}
		
	}
	IEnumerator OnCrackOfDiamondUp() {
		GameObject m_GoldPoint = (GameObject)Instantiate (PNGResourceLoader.GetPrefab ("FX/FX_CrackOfDiamond"), this.transform.position, Quaternion.identity);
		// The effect goes under the grandparent so that deactivating the parent below does not
		// hide it too.
		m_GoldPoint.transform.parent = this.transform.parent.parent;
		m_GoldPoint.SetActive (true);

		// Turning the collider off at once stops a second pickup during the frame before the
		// parent is deactivated.
		this.gameObject.GetComponent<BoxCollider>().enabled = false;
		DHNotificationCenter.instance.PostNotification ("OnMessageToPlayer", eID.GET_CRACK_OF_DIAMOND);
		yield return new WaitForEndOfFrame ();
		transform.parent.gameObject.SetActive (false);
	}
}
