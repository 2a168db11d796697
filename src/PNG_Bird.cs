/*
 * Plays a raven effect. When an object tagged "Player" enters the trigger, it plays the shout
 * sound at once and, after m_delayTime seconds, activates the hidden bird effect and plays the
 * flying sound. The sound manager's handler is added in Start and removed in OnDestroy.
 */
using UnityEngine;
using DungeonDLL;

public class PNG_Bird : MonoBehaviour 
{
    public delegate void eIDDelegate(GameObject go, eID IneID);
    public eIDDelegate OnEventSound;
	public GameObject m_BirdFX;
	public float    m_delayTime;
	
    void Start()
    {
		m_BirdFX.SetActive(false);
		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
	}

    void OnDestroy()
    {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
	}

	protected void OnTriggerEnter(Collider other) 
	{
        if (other.tag == "Player")
        {
	        OnEventSound(gameObject,eID.RAVEN_SHOUT);
			// Every entry schedules another call, so repeated entries replay the shout and flying
			// sounds.
			Invoke("OnBirdFlying",m_delayTime);
        }
    }
    protected void OnTriggerStay(Collider other) 
    {

    }

    protected void OnTriggerExit(Collider other) 
    {
        
    }
	void OnBirdFlying()
	{
		if(m_BirdFX != null)
		{
			m_BirdFX.SetActive(true);
			OnEventSound(gameObject,eID.RAVEN_FLYING);  
		}
	}
}
