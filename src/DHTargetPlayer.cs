using UnityEngine;

public class DHTargetPlayer : DHTargetBase {

	
	// Use this for initialization

	protected override  void Begin () 
	{
		// Set at Start, so the inspector value is overwritten.
		m_DfCastleType = DfCastleType.PLYAER ;
	}
}
