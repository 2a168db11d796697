/*
 * Registers its GameObject with the PNGUIEventManager singleton under its eID and event type in
 * Start, and removes that pair in OnDestroy. SetState replaces the pair, and it switches off the
 * BoxCollider when the ID is NONE.
 */
using UnityEngine;

public class DHButtoneBase : MonoBehaviour 
{
	public bool useCheckBox	= false;
	public eEventType m_EVentType;   
	public GameObject m_LinkObject   = null;
	public GameObject[] m_objMessage = null;  
	private string sMethodName      = "";  
	public string m_MessageList     = "";

	public eID m_eID = eID.NONE;		
 	public string getMethodName
	{
		get { return sMethodName;}
		set {sMethodName = value;}
	}
	public int GetID() 
	{
		return (int)m_eID;
	}
	
	public void SetState( eEventType IneEventType, eID IneID)
	{
		m_EVentType = IneEventType;
		m_eID = IneID;	
		if( m_eID == eID.NONE )
			gameObject.GetComponent<BoxCollider>().enabled = false;
		
	}
	void OnDestroy()
	{
		SingltonBase<PNGUIEventManager>.Instance.RemoveListener(m_eID ,m_EVentType);
	}
	public virtual void Start()
	{
		SingltonBase<PNGUIEventManager>.Instance.AddListener(m_eID, gameObject, m_EVentType);
	}
}
