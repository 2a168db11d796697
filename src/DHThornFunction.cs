/*
 * Sets the thorn head's DHThornAI arm flag: a positive argument arms it, and zero or a negative
 * one disarms it.
 */
using UnityEngine;

public class DHThornFunction : MonoBehaviour {

	public GameObject m_objTHornHead = null;
	
	private void OnCollider( int iStart )
	{
		if( iStart > 0 )
		{
			m_objTHornHead.GetComponent<DHThornAI>().m_bWorking = true ;
		}
		else
		{
			m_objTHornHead.GetComponent<DHThornAI>().m_bWorking = false ;
		}
	}
}
