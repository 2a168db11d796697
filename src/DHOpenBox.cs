using UnityEngine;
using DungeonDLL;
//DHOpenBox
public class DHOpenBox : DHOpenBoxBase
{
	public Transform m_OpenBoxAnim;
	
	/// <summary>
	/// The animation starts disabled, so the box stays closed until the player enters.
	/// </summary>
	protected override void OnStart()
	{
				m_OpenBoxAnim.GetComponent<Animation> ().enabled = false;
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
	public override void MoveScene (bool InbEnter)
	{
		print ("InbEnter:" + InbEnter);
				
		if (InbEnter) {
			// Clearing the tag and disabling the collider make opening one-time. Leaving the
			// trigger does nothing.
			this.gameObject.tag = "Untagged";
			m_OpenBoxAnim.GetComponent<Animation> ().enabled = true;
			
			DHNotificationCenter.instance.PostNotification ("OnMessageToPlayer", eID.SND_OPEN_BOX);
			CreateCoin ();

			this.transform.GetComponent<BoxCollider> ().enabled = false;
				}
		
	}
		
		

	void OnDrawGizmos ()
	{
				DrawArrow.ForDebug (transform.position,transform.forward, Color.green, 0.25f, 20.0f);
	}
}
