/*
 * Loops an idle clip on the object's Animation component and switches to a skill clip when an
 * "OnAnimPlayer" notification carries an ID equal to m_eid. States run as coroutines through
 * DHState's SetNextState and NextState, and Start enters IDLE.
 */
using UnityEngine;
using System.Collections;

public class DHDisplayEvent : DHState
{
	public	  eID      m_eid             = eID.NONE;
	public    string 	skillName        = "attack 4";
	public    string 	idleName          = "idle";
	
	void Start ()
	{
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this,OnAnimPlayer,"OnAnimPlayer");
		
		SetNextState(StateAnim.IDLE , AnimationID.IDLE);
		NextState(1);
	}
	void OnDestroy()
	{
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this,"OnAnimPlayer");
	}

	public void SetName(string InskillName, string InidleName, eID Ineid)
	{
		skillName = InskillName;
		idleName  = InidleName;
		
		m_eid     = Ineid;
	}
	
	void PlayAnimation(eID IneId)
	{
		if( IneId == m_eid )
		{
			SetNextState(StateAnim.ATTACK_SKILL , AnimationID.ATK02);
		}
	}
	
	void OnAnimPlayer(object obj)
	{
		// The payload is unboxed as an int, so the poster must send a boxed int or eID.
		eID id = (eID)((int)obj);
		PlayAnimation(id);
	}

	IEnumerator IDLE_STATE()
	{
		while( m_eState == StateAnim.IDLE)
		{
			PlayAnimation(idleName);
			yield return new WaitForEndOfFrame();
		}
		NextState(2);
	}
	
	IEnumerator ATTACK_SKILL_STATE()
	{
		m_bAnimationing    = true;
		while( m_eState == StateAnim.ATTACK_SKILL)
		{
			PlayAnimation(skillName);
			// IDLE is requested before the wait. After waiting 0.75 of the clip length (0.75 s for
			// a 1 s clip), the loop can leave for NextState.
			SetNextState( StateAnim.IDLE, AnimationID.IDLE);
	    	yield return new WaitForSeconds(GetComponent<Animation>()[skillName].length*0.75f);
		} 
		NextState(3);
	}
	
	public void PlayAnimation(string AnimName)
	{
		// CrossFade is skipped while the clip is already playing, so the IDLE loop calling this
		// each frame does not restart the fade.
		if(!GetComponent<Animation>().IsPlaying(AnimName) )
		{
			Debug.Log(">>>>>>>AnimName:" + AnimName + "NAME:" + gameObject.name);
			GetComponent<Animation>().CrossFade(AnimName,0.2f);
		}
	}
}
