using UnityEngine;


/// <summary>
/// Trigger zone that hides its own GameObject as soon as the player walks into it.
/// </summary>
public class DHTouchAreaAI : MonoBehaviour {
	
	private bool m_bTouch;
	public bool m_bTouchAreaOnOff { 
		get { return m_bTouch; }
		set 
		{ 
			m_bTouch = value;
			// Setting the flag also activates or deactivates this GameObject, so false makes the
			// zone disappear.
			gameObject.SetActive (m_bTouch);
		}
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		if ( col.tag == "Player" )
		{
			m_bTouchAreaOnOff = false;
		}
	}
}
