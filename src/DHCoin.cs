/*
 * A dropped coin that scatters, spins, is pulled toward the player and pays out when touched.
 * Start adds a Rigidbody with a random upward impulse and sets a five-second life. Update spins
 * the child model and destroys the coin when its life runs out. FixedUpdate pulls the coin toward
 * the object tagged Player and shrinks it. Touching the player posts OnPlayerGoldCoin with
 * nCoinCount and plays FX_COIN through the sound manager's handler. bDestory stops all of this
 * once destruction has been requested.
 */
using  UnityEngine;

using System;
using DungeonDLL;

public class DHCoin : MonoBehaviour 
{
	public Transform m_Transform;
	public Transform m_CoinTransform;
	protected int 				nCoinCount = 0;
	private float fRotate;

	private float fForce = 5;
	private  Transform Target;
	private float					fCoinLife;

	private bool bDestory = false;

    public delegate void eIDDelegate(GameObject go, eID IneID);
    public eIDDelegate OnEventSound;

	protected DHPoolBase			PoolManager;

    private Rigidbody m_rigidiBody;
	private Vector3 m_vecScaleChange;

	void Start () 
	{
		if(PoolManager == null)
		{
			PoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		OnEventSound += DHUIScene.DungeonManager.m_SoundManager .OnEventSound;

		m_Transform = transform;

		m_vecScaleChange = m_Transform.localScale;
        m_rigidiBody = gameObject.AddComponent<Rigidbody>();
        m_rigidiBody.useGravity = true;
        GetComponent<Rigidbody>().isKinematic = false;

        // Integer Random.Range excludes its maximum, so y falls in [50, 100) and the impulse
        // always points upward. After normalising, the force is 1000 in that direction.
        Vector3 vVector = new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(50, 100), UnityEngine.Random.Range(-100, 100));
        vVector.Normalize();
		gameObject.name = gameObject.GetInstanceID().ToString();
        m_rigidiBody.AddForce(vVector * 1000);
        m_rigidiBody.drag = 6.5f; 

		fCoinLife = Time.time + 5.0f;
		bDestory = false;
		Target = GameObject.FindGameObjectWithTag("Player").transform;
	}


    void OnDestroy()
    {
      OnEventSound  -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
    }

	void Update () 
	{
		if(bDestory)
			return;
		
		m_CoinTransform.localRotation = Quaternion.Euler(new Vector3(fRotate, fRotate, 0));
		// Together with the +1 below, the angle advances 16 degrees per frame and wraps to 0 once
		// it passes 360.
		fRotate += 15;

		if((fRotate += 1) > 360)
			fRotate = 0;
		
		if(fCoinLife - Time.time < 0)
		{
			bDestory = true;
			Destroy(this.gameObject);
		}
	}

	void FixedUpdate()
	{
		OnMagnet();
	}

	void OnMagnet()
	{
		if(bDestory)
			return;
		float fDist = Vector3.Distance(Target.position, m_Transform.position);
		Vector3 vMag = (Target.position + new Vector3(0, 0.5f, 0) - m_Transform.position);
		vMag = vMag.normalized;

		t += Time.fixedDeltaTime;
		// The step size is t * 2 / fDist * fForce per second, so the pull grows with time and is
		// stronger near the player. For example, t = 1 and a distance of 2 give 1 * 2 / 2 * 5 = 5
		// units per second.
		m_Transform.Translate(vMag * t * 2.0f / fDist * fForce * Time.fixedDeltaTime);

		// Each fixed step shrinks y by 0.01 and x and z by 0.005 until y is 0.01 or less. Gravity
		// is switched off near the floor only while the coin is still shrinking.
		if(m_vecScaleChange.y > 0.01f)
		{
			m_vecScaleChange.x -= 0.005f;
			m_vecScaleChange.y -= 0.01f;
			m_vecScaleChange.z -= 0.005f;
			m_Transform.localScale = m_vecScaleChange;

			if(m_Transform.position.y <= 0.15f)
			{
				gameObject.GetComponent<Rigidbody>().useGravity = false;
                m_rigidiBody.isKinematic = true;
			}
		}
	}
	
	float t;
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
			GetItemCoin();
	}

	/// <summary>
	/// This sets the amount reported on pickup. Without a call, the coin reports 0.
	/// </summary>
	public void SetCoinCount(int nCount)
	{
		nCoinCount = nCount;
	}

	void GetItemCoin()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPlayerGoldCoin", nCoinCount);
		bDestory = true;

		// OnEventSound gets its handler in Start, so a pickup can only happen after Start has run.
		OnEventSound(gameObject, eID.FX_COIN);

		Destroy(this.gameObject);
	}
}
