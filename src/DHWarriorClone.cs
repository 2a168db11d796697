/*
 * Declares the same animation-event method names as DHWarriorAnimFunction with empty bodies. A
 * cloned warrior's clips can then fire their events and find a receiver, with no game effect.
 */
using UnityEngine;


public class DHWarriorClone : MonoBehaviour 
{
	public GameObject m_PlayerSword = null;

	void Start() 
	{

	}
	
	void OnAnimationStartEnd(int iOn)
	{
	}
	
	void RollStartEnd(int iOn)
	{

	}
	//뒤로 앞으로 이동 
	void OnMoveFronBack()
	{

	}
	void OnMoveFront(int iOn)
	{

	}
	//앞으로 이동 가속도 
	void OnFrontMoveAccelator ()
	{
	}

	void onPlayerShieldAttak()
	{
	}
	
	void OnPlayerSkill02_Swing()
	{
	}
	
	void OnPlayerSkill02()
	{
	}
	
	//n Count 
	void OnCountAttack(int n)
	{
	}
	
	void OnRightHandCircleCollider()
	{
	}
	
	void OnPlayAttackOff(int iOn)
	{

	}
	
	void CameraZoomInFX()
	{
	}
	
	void AttackSwingFX()
	{
	}
	

		
	void OnTrailOnOff(int iOn)
	{
	}
	
	void PlayerAttackOnOff_Left(int iOn)
	{
	}
	
	void OnPlayerZoominout(int iOn)
	{
	}
	
	void RollSkillAttack()
	{
	}
	
	void OnGameReadyShout()
	{
	}
	
	void OnShoutTremor()
	{
	}
	
	void OnShieldAttack()
	{
	}
}
