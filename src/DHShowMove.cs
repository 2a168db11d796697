/*
 * Swings the object's local Y rotation back and forth between its starting angle and constantValue
 * degrees more, keeping X and Z fixed.
 */
using UnityEngine;

public class DHShowMove : MonoBehaviour {
	
	private Transform m_trans;
	private float m_CurrentRotX;
	private float m_CurrentRotY;
	private float m_CurrentRotZ;
	public float constantValue = 1.5f;

	private float m_Distance;


	private float tTime;
	private	bool bSwitch;

	void Start () 
	{	
		m_trans = transform;
        m_CurrentRotX = m_trans.localEulerAngles.x;
		m_CurrentRotY = m_trans.localEulerAngles.y;
		m_CurrentRotZ = m_trans.localEulerAngles.z;
	}
		
	void Update () 
	{	
		tTime += Time.deltaTime;

		if(!bSwitch)
		{
			m_Distance = Mathf.Lerp(m_CurrentRotY,
			                              m_CurrentRotY + constantValue,
			                              tTime);
		}
		else 
		{
			m_Distance = Mathf.Lerp(m_CurrentRotY + constantValue ,
			                              m_CurrentRotY,
			                              tTime);
		}

		// Each leg lasts constantValue seconds, but Lerp clamps its parameter at 1. With the
		// default 1.5, the angle reaches its end after 1 s and holds for 0.5 s before reversing.
		if(tTime >= constantValue)
		{
			tTime = 0f;
			bSwitch = !bSwitch;
		}	

		m_trans.localRotation = Quaternion.Euler(m_CurrentRotX,
		                                    m_Distance, 
		                                    m_CurrentRotZ);
	}
	
}
