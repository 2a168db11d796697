/*
 * Plays a PvP player's weapon and whirlwind effects in response to attack IDs. Non-AI instances
 * subscribe to the "OnPvpSequencFX" notification in Awake and unsubscribe in OnDestroy, while AI
 * instances are driven through the two public forwarding methods; both routes end in
 * OnSequencTextureFX. That dispatcher sends whirlwind IDs to coroutines that show, spin and hide
 * objWhirlWindFX, and runs OnPlayLoop for unlisted IDs. OnPlayLoop lets SetPosition pick the
 * renderers, scale and frame count, then steps textures at a per-attack interval until the last
 * frame or a PLAYER_DIE.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHFemalePvPArcherFxManager : MonoBehaviour {
	
	/// <summary>
	/// When true the notification subscription is skipped, so this instance reacts only to
	/// OnSequenceTextureForAI and PlayWhirlWindFXAI; it must be set before Awake runs.
	/// </summary>
	public bool m_bAIPlayer = false;
	
	public GameObject m_objUnlimitMode;
	private Object[] objects_sp1,objects_sp2;
	public Texture[] textures;
	public Texture[] textures_ver;
	public Texture[] textures_BackDoor;
	
	/// <summary>
	/// Filled in OnBackDoorResouseLoading; a value above 5 selects the Sequence2 textures and lets
	/// the two side-attack IDs start coroutines.
	/// </summary>
	private int PlayerLv = 1;
	private int frameCounter;
	private Transform m_Transform;
	public Transform m_LefttTransform;
	
	public GameObject objWhirlWindFX;
	private Transform m_PvpPlayerTansform;
	
	public Color tempColor;
	
	private int TextureLength;
	/// <summary>
	/// OnPlayLoop sets this on entry and runs while it stays true; the last frame or a PLAYER_DIE
	/// clears it.
	/// </summary>
	private bool isExecute_default_swing = true;
	
	void OnDestroy()
	{
		// Mirrors the condition in Awake, so only instances that subscribed try to unsubscribe.
		if(m_bAIPlayer == false)
			DHNotificationCenter.instance.RemoveObserver(this, "OnPvpSequencFX");
	}
	
	private void Awake()
	{
		if(m_bAIPlayer == false)
			DHNotificationCenter.instance.AddObserver(this, OnSequencTextureFX, "OnPvpSequencFX");
		
		m_Transform = transform;
		// The grandparent becomes the parent of the spawned whirlwind effect; this object needs
		// two levels of parents or this line throws.
		m_PvpPlayerTansform = transform.parent.parent;
	}
	
	public void OnSwing(bool ison)
	{

	}
	
	private void SetEnable(bool bRight,bool bLeft)
	{
		GetComponent<Renderer>().enabled = bRight;
		m_LefttTransform.GetComponent<Renderer>().enabled = bLeft;
	}	
		
	// Use this for initialization
	void Start()
	{
		// Replaces any inspector value with every Texture under Resources/Texture/Sequence5, in
		// the order LoadAll returns them.
		objects_sp1 = Resources.LoadAll("Texture/Sequence5", typeof(Texture));
		textures_ver = new Texture[objects_sp1.Length];
		for(int i = 0;i < objects_sp1.Length;i++)
			textures_ver[i] = (Texture)objects_sp1[i];
		m_objUnlimitMode.SetActive(false);
		OnBackDoorResouseLoading();
		// Runs Whirl_WindEnd at start, so a whirlwind object left active is stopped and then
		// hidden half a second later.
		PlayWhirlWindFX(eID.ATTACK_WHIRL_WIND_END);
	}
	
	private void OnBackDoorResouseLoading()
	{
		// The key is the prefix plus the player index as an integer, so index 2 reads "p_lv_2".
		PlayerLv = ObscuredPrefs.GetInt("p_lv_"+ (int)DHGlobal.g_CurrentPlayerIndex);

		if (PlayerLv > 5) {
			objects_sp2 = Resources.LoadAll ("Texture/Sequence2", typeof(Texture));			
		} else {
			objects_sp2 = Resources.LoadAll ("Texture/Sequence", typeof(Texture));
		}

		textures_BackDoor = new Texture[objects_sp2.Length];
		for (int i = 0,iMax = objects_sp2.Length; i < iMax;i++)
			textures_BackDoor[i] = (Texture)objects_sp2[i];
	}
	
	public void OnSequenceTextureForAI(eID IneID)
	{
		OnSequencTextureFX(IneID);
	}
	
	private void OnSequencTextureFX(object obj)
	{
		// Unboxing to int first accepts a payload boxed as an int or as an int-based eID, which is
		// what OnSequenceTextureForAI passes.
		eID IneID = (eID)(int)obj;
		switch(IneID)
		{
		case eID.ATTACK_WHIRL_WIND:
			PlayWhirlWindFX(IneID);
			break;
		case eID.ATTACK_WHIRL_WIND_END:
			PlayWhirlWindFX(IneID);
			break;
		case eID.PLAYER_DIE:
			isExecute_default_swing = false;
			break;
		case eID.ATTACK_HOR_LEFT_HAND:
				// These two IDs have their own cases, so at level 5 or below they are ignored and
				// never reach OnPlayLoop.
				if(PlayerLv>5)    StartCoroutine("OnAttackLeftSide");			
			break;
		case eID.ATTACK_HOR_RIGHT:
			if(PlayerLv>5)	StartCoroutine("OnAttackRightSide"); 
			break;
		case eID.ATTACK_RIDER_VER_RIGHT:
			StartCoroutine("OnAtkRiderAttackRight");
			break;
		case eID.ATTACK_RIDER_VER_LEFT:
			StartCoroutine("OnAtkRiderAttackLeftComb");
			break;
		case eID.ATTACK_BACK_TO_FRONT_COMBO:
			StartCoroutine("OnCountAttack_BackDoor");			
			break;			
		default:
			// Each call starts another OnPlayLoop; loops running together share frameCounter,
			// TextureLength and the loop flag.
			StartCoroutine(OnPlayLoop(IneID));
			break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	private void SetPositionRIght(Vector3 Pos,Vector3 Rot)
	{
	}
	
	private void SetPositionLeft(Vector3 Pos,Vector3 Rot)
	{
	}
	
	public void PlayWhirlWindFXAI(eID IneId)
	{
		PlayWhirlWindFX(IneId);
	}
	
	private void PlayWhirlWindFX(eID IneID)
	{
		if (IneID == eID.ATTACK_WHIRL_WIND) {
			StartCoroutine("Whirl_WindStart", IneID);
		} else if (IneID == eID.ATTACK_WHIRL_WIND_END) {
			StartCoroutine ("Whirl_WindEnd");
		}		
	}

	private IEnumerator Whirl_WindStart(eID IneID)
	{
		objWhirlWindFX.SetActive(true);	
		objWhirlWindFX.GetComponent<DHRotateThis>().rotationSpeedY = -270f;
		
		float ftime = Time.time + 0.25f;
		while(ftime - Time.time > 0.0f)
		{
			yield return new WaitForEndOfFrame();
		}
		
		// Clones the pooled skill object at the origin, then reparents it and sets its local
		// offset so it sits 1.5 units above the grandparent.
		GameObject obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FEMALE_ARCHER_SKILL_WRILWIND),Vector3.zero,Quaternion.identity);
		obj.SetActive(true);
		obj.transform.parent = m_PvpPlayerTansform;
		obj.transform.localPosition = new Vector3(0,1.5f,0);
		
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForEndOfFrame();
		
	}

	/// <summary>
	/// Stops the spin first and hides the object 0.5 s later; if it is already inactive only the
	/// end-of-frame wait runs.
	/// </summary>
	private IEnumerator Whirl_WindEnd()
	{
		if(objWhirlWindFX.activeSelf)
		{
			objWhirlWindFX.GetComponent<DHRotateThis>().rotationSpeedY = 0f;
			yield return new WaitForSeconds(0.5f);
			objWhirlWindFX.SetActive(false);
		}
		
		yield return new WaitForEndOfFrame();
	}
	
	private IEnumerator OnCountAttack_BackDoor()
	{
		yield return new WaitForFixedUpdate();
	}
	
	private IEnumerator OnAtkRiderAttackRight()
	{
		yield return new WaitForFixedUpdate();
	}
	
	private IEnumerator OnAtkRiderAttackLeftComb()
	{
		yield return new WaitForFixedUpdate();
	}
	
	private IEnumerator OnAttackRightSide()
	{
		yield return new WaitForFixedUpdate();
	}
	
	private IEnumerator OnAttackLeftSide()
	{
		yield return new WaitForFixedUpdate();
	}
	
	//일반 스윙 및 두번째 스킬 공격
	private IEnumerator OnPlayLoop(eID IneID)
	{
		// Resetting here keeps a PLAYER_DIE that arrived before this attack from blocking it.
		isExecute_default_swing = true;

		frameCounter = 0;
		// SetPosition sets TextureLength only for its three IDs; any other ID keeps the previous
		// value, zero at first.
		SetPosition(IneID);
		
		while(isExecute_default_swing)
		{
			switch(IneID)
			{
			case eID.ATTACK_HOR_LEFT_HAND:
				break;
			case eID.ATTACK_HOR_RIGHT:
				break;
			case eID.ATTACK_SD_DASH_SKILL:
				m_LefttTransform.GetComponent<Renderer>().material.mainTexture = textures_ver[frameCounter];				
				GetComponent<Renderer>().material.mainTexture = textures_ver[frameCounter];			
				break;
			case eID.ATTACK_SECOND_SKILL:
				m_LefttTransform.GetComponent<Renderer>().material.mainTexture = textures_ver[frameCounter];				
				yield return new WaitForSeconds(0.025f);
				break;
			}
			frameCounter++;
			// Ends one frame short: with 10 textures, frames 0 to 8 show and the counter reaching
			// 9 clears the flag. With a length of 0 the limit is -1 and one pass runs.
			if(frameCounter >= TextureLength-1)
				isExecute_default_swing = false;
			
			// The second skill already waited 0.025 s above and adds an end-of-frame wait here.
			switch(IneID)
			{
			case eID.ATTACK_HOR_LEFT_HAND:
				yield return new WaitForSeconds(0.02f);
				break;
			case eID.ATTACK_HOR_RIGHT:
				yield return new WaitForEndOfFrame();
				break;
			case eID.ATTACK_SD_DASH_SKILL:
				yield return new WaitForSeconds(0.05f);
				break;
			case eID.ATTACK_SECOND_SKILL:
				yield return new WaitForEndOfFrame();
				break;
			default:
				yield return new WaitForSeconds(0.05f);
				break;
			}
		}
		SetEnable(false,false);
		StopCoroutine("OnPlayLoop");
	}
	
	private float GetDleayTime(eID IneID)
	{
		switch(IneID)
		{
		case eID.ATTACK_HOR_LEFT_HAND:
		case eID.ATTACK_HOR_RIGHT:
			return 0.18f;
		case eID.ATTACK_SD_DASH_SKILL:
			return 0.6f;
		case eID.ATTACK_SECOND_SKILL:
			return 0.5f;
		}	
		return 0.2f;
	}
	
	/// <summary>
	/// A negative scale axis mirrors the quad, as the -1 Y scale does for the dash.
	/// </summary>
	private void SetPosition(eID IneID)
	{
		switch(IneID)
		{
		case eID.ATTACK_HOR_LEFT_HAND:
			SetEnable(false,true);
			TextureLength = textures.Length;
			m_LefttTransform.localScale = new Vector3(1.42f,1.42f,1f);
			SetPositionLeft(new Vector3(0f,1.2f,0f),new Vector3(-75f,-153f,-80f));
			break;
		case eID.ATTACK_SD_DASH_SKILL:
			GetComponent<Renderer>().material.mainTexture = textures_ver[0];
			TextureLength = textures_ver.Length;
			SetEnable(true,true);
			SetPositionRIght(new Vector3(0.1f,1.2f,-0.35f),new Vector3(45f,90f,0f));
			SetPositionLeft(Vector3.zero,new Vector3(83f,0f,0f));
			
			m_Transform.localScale = new Vector3(1f,-1f,1f);
			m_LefttTransform.localScale = new Vector3(1f,1f,1f);
			break;
		case eID.ATTACK_SECOND_SKILL:
			m_LefttTransform.GetComponent<Renderer>().material.mainTexture = textures_ver[0];
			TextureLength = textures_ver.Length;
			SetEnable(false,true);
			SetPositionLeft(new Vector3(0.5f,1.25f,0.75f),new Vector3(20f,-90f,-90f));
			m_LefttTransform.localScale = new Vector3(1.25f,1.25f,1.25f);
			break;
		}
	}
}
