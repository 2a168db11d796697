/*
 * Thorn trap that damages the player once per arming. OnInitiate scales its damage by the current
 * chapter and attack level. m_bWorking is the arm flag: AIReStart or outside code sets it, and
 * AIStop and every hit clear it. Trigger callbacks play the thorn animation and, while the trap is
 * armed, call OnHitted, which routes damage by the target's component type and spawns a hit
 * effect.
 */
using UnityEngine;

using	DungeonDLL ;

public class DHThornAI : DHAIEquipBase
{
	private float WeaponeDemage = 10;						//가시 함정공격력 

	public 		bool 		m_bWorking ;	//active or inactive

	public 		Animation 	m_animationThorn ;

	protected override void OnInitiate ()
	{

		m_bWorking = false;

		
		int iCurrentchap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		
		// Non-warrior players keep their chapter under a key suffixed with the player index.
		if( DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR )
		{
			iCurrentchap = TPlayerPrefs.GetInt("cur_chap_normal_"+(int)DHGlobal.g_CurrentPlayerIndex, 0);
		}		
		
		
		MONSTER	iMonsterIndex = MONSTER.DEADMAN ;
		int iAtkLv = DHGameBalance.GetAtkLv()  ;

		float fAtk = DHGameBalance.GetAddAtkByChapter_Monster( iCurrentchap , iMonsterIndex) + iAtkLv ;
		
		
		WeaponeDemage = DHCharacterInfo.fEnemyAtk(fAtk);			
		
	}


	public override void AIStop()
	{
		m_bWorking = false ;
	}
	
	public override void AIReStart()
	{
		m_bWorking = true ;
	}


	void OnTriggerEnter(Collider other)
	{
	    if (other.tag == "Player")
	    {
           Debug.Log("other:" +other.name );		
		 
           if (!m_animationThorn.IsPlaying("Take_tHORM"))
           {
		     m_animationThorn.Play() ;
           }
		    if( m_bWorking )
		    {
				OnHitted(other) ;	
			}
		}	 
	 }
	 	 
	
	void OnTriggerStay(Collider other)
	{		
		if(!m_animationThorn.IsPlaying("Take_tHORM"))
		{
			m_animationThorn.Play();
		}
		
		// OnHitted disarms the trap, so a body staying inside is hit only once until the trap is
		// armed again.
		if (other.tag == "Player"	&& m_bWorking)
		{
			OnHitted(other) ;
		}
		
	}

	void OnTriggerExit(Collider other)
	{
	}

	
	private void OnHitted(Collider hit = null)
	{
		m_bWorking = false ;

		DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage( gameObject , eID.PLAYER_HITED_BY_ENEMY ) ;

		
		DHUIScene.DungeonManager.m_PlayerController.OnEventSound.Invoke(null, eID.SND_ARROW_BEHIT );

		if( hit.gameObject.GetComponent<PetAIBase>() 	!= null ) 
		{
			// The notification carries the damage cast to int, so 10.7 is sent as 10.
			DHNotificationCenter.instance.PostNotification("OnPetHited", (int)WeaponeDemage);
		}
		else if( hit.gameObject.GetComponent<DHPlayerManager>() != null )
		{
			hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(null, WeaponeDemage) ; 
 		}
		else if(hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
		{
			hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI( WeaponeDemage, false);
		}

		// Spawns the fire-hit effect 0.2 units above the target and parents it to the trap's
		// parent.
		GameObject kGo = (GameObject)Instantiate( DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.FX_FIRE_HIT )
		                                         , hit.gameObject.transform.position +  new Vector3( 0.0f, 0.2f , 0.0f ) , Quaternion.identity);

		kGo.SetActive(true) ;
		kGo.transform.parent = 	gameObject.transform.parent ;	

	}
}
