using UnityEngine;

/// <summary>
/// Marks which castle side an object belongs to; subclasses set the side in Begin, called from
/// Start.
/// </summary>
public class DHTargetBase : MonoBehaviour
{
	  
	public DfCastleType 		m_DfCastleType ;

	// Use this for initialization

	void Start ()
	{
		Begin ();
	}

	// Update is called once per frame
	void Update ()
	{

	} 

	protected virtual void Begin()
	{

	}


	/// <summary>
	/// The base target takes no damage and returns false; it only logs.
	/// </summary>
	public virtual bool OnEnemyGauge(Transform   InRootTransform = null, HIT_TYPE InHitType = HIT_TYPE.eDEFAULT, float InDamgetoEnemy = 1, bool bCritical = false, eLOOKTARGET InLookTarget = eLOOKTARGET.PLYAER)
	{

		Debug.Log(" enemy 맞고 있다" ) ;
		return false ;

	}

}
