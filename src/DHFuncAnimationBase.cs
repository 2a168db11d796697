using UnityEngine;

public class DHFuncAnimationBase : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Subclasses override this to handle the animation attack-off event.
	/// </summary>
	public virtual void OnPlayAttackOff(int iOn)
	{
	}
}
