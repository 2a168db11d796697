using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class DHWifiManager : MonoBehaviour {
	
	private const string pingAddress = "8.8.8.8"; // Google Public DNS server
	private const float waitingTime = 2.0f;
	
	public DHWifiZoneLoadText m_DHWifiZoneLoadText;
	
	public GameObject m_objPopUpWifi;
	public GameObject m_objLoading;
	public GameObject m_objLoading1;
	public GameObject m_objLoading2;
	
	private bool    	internetPossiblyAvailable;
	private Ping        ping;
	private float       pingStartTime;
	
	private float ft;
	private bool m_Working=false;
	
	// Set up before OnEnable's first check, which shows the notice while offline.
	void Awake () {
		
		m_DHWifiZoneLoadText = gameObject.GetComponent<DHWifiZoneLoadText>();

		m_objPopUpWifi.GetComponent<DHPausePopUp>().
			OnSetText(m_DHWifiZoneLoadText.GetList(eWifi.TITIE),
			          m_DHWifiZoneLoadText.GetList(eWifi.CONTENT).Replace("\\n", "\n"),
			          m_DHWifiZoneLoadText.GetList(eWifi.OK));
		
		LVEventListener.AddListener("OnCheckInternet", this);
		
		m_Working=false;
		m_objPopUpWifi.SetActive(false);
		m_objLoading.SetActive(false);
	}
	
	void OnEnable() {
		StartCoroutine("OnCheckWifi_Working");
	}
	
	void OnDisable() {
		m_objLoading.SetActive(false);
		StopCoroutine("OnCheckWifi_Working");
	}
	
	void OnDestroy() {
		LVEventListener.RemoveListener("OnCheckInternet", this);
	}
	public void Update()
	{
		if(m_objLoading.activeInHierarchy)
		{
			// Spins the two rings 10 degrees per frame in opposite directions and wraps after 360,
			// e.g. 370 resets to 0.
			ft+=10;
			m_objLoading1.transform.rotation=Quaternion.Euler(0, 0, -ft);
			m_objLoading2.transform.rotation=Quaternion.Euler(0, 0, ft);
			
			if(ft>360.0f)
			{
				ft=0;
			}
			
		}	
		
		// Back closes the notice and treats the connection as available.
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			if( m_objPopUpWifi.activeInHierarchy == true )
				
			{
				m_objPopUpWifi.SetActive(false);

				InternetAvailable();

				Debug.Log("============= Application.Quit()=====================");

				return ;
			}
		}
		
		
		// A ping gets up to waitingTime (2 s) to finish with a round-trip time; failed, or at timeout,
		// it counts as no internet. The field is cleared once decided so each ping is judged once.
		if( ping != null )
		{
			var done = true; // forces a frame wait
			if( ping.isDone && ping.time >= 0 )
				InternetAvailable();
			else if( !ping.isDone && Time.time - pingStartTime < waitingTime )
				done = false; // not done waiting, ping still in progress
			else
				InternetIsNotAvailable();
			
			if( done )
				ping = null;
		}
	}
	
	
	
	public void InternetIsNotAvailable()
	{
		m_Working=false;
		Debug.Log("m_objPopUpWifi++++"+m_objPopUpWifi.activeInHierarchy);
		
		m_objPopUpWifi.SetActive(true);
		
		m_objLoading.SetActive(false);
	}
	
	
	void InternetAvailable()
	{
		m_Working=false;
		
		m_objPopUpWifi.SetActive(false);
		
		m_objLoading.SetActive(false);
	}
	
	void OnCheckInternet(){
		m_objPopUpWifi.SetActive(false);
		
		m_objLoading.SetActive(false);
	}
	
	/// <summary>
	/// Despite the loop, m_Working is cleared after the first 3-second wait, so each enable runs
	/// one check only.
	/// </summary>
	IEnumerator OnCheckWifi_Working()
	{
		m_Working=true;
		while(m_Working)
		{
			
			switch( Application.internetReachability )
			{
			case NetworkReachability.ReachableViaCarrierDataNetwork:
				// Possibly - we need to ping another server as well
				internetPossiblyAvailable = true;
				break;
			case NetworkReachability.ReachableViaLocalAreaNetwork:
				// Possibly - we need to ping another server as well
				internetPossiblyAvailable = true;
				break;
			default:
				// No internet
				internetPossiblyAvailable = false;
				break;
			}
			
			
			// With no reachable network, an ad that is ready is still taken as proof of a
			// connection, and the notice stays hidden.
			if( !internetPossiblyAvailable )
			{
				if (Advertisement.IsReady())
				{
					InternetAvailable();
				}
				else{
					InternetIsNotAvailable();
				}
			}
			else
			{
				InternetAvailable();
			}
			yield return new WaitForSeconds(3);
			m_Working=false;
		}
	}
}
