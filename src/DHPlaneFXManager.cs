/*
 * Plays weapon, backdoor and whirlwind texture effects for a player in response to attack IDs.
 * Non-AI instances subscribe to "OnSequencFX" in Awake and unsubscribe on destroy, while AI
 * instances use the public forwarding methods; both reach OnSequencTextureFX. Awake and the
 * whirlwind coroutines branch on whether the current player is FEMALE_ARCHER: that player spins
 * objWhirlWindFX and posts "OnMessageToPlayer", any other shows a dust object and cycles
 * textures_BackDoor while a global flag holds. The side, rider and back-to-front attacks each pose
 * this quad, play textures_BackDoor once and hide it, and unlisted IDs run OnPlayLoop over
 * textures_ver.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHPlaneFXManager : MonoBehaviour 
{
	/// <summary>
	/// When true no notification subscription is made, so only OnSequenceTextureForAI and
	/// PlayWhirlWindFXAI drive this instance; it must be set before Awake.
	/// </summary>
	public bool m_bAIPlayer = false;
	
	public GameObject m_objUnlimitMode;
	private Object[] objects_sp1,objects_sp2;
	public Texture[] textures;
	public Texture[] textures_ver;
	public Texture[] textures_BackDoor;
	
	/// <summary>
	/// Filled in OnBackDoorResouseLoading; above 5 it selects the Sequence2 textures and enables
	/// the two side-attack coroutines.
	/// </summary>
	private int PlayerLv = 1;
	private int frameCounter;
	private Transform m_Transform;
	public Transform m_LefttTransform;
	
	public GameObject objWhirlWindFX;
	
	public Color tempColor;
	
	private int TextureLength;
	/// <summary>
	/// OnPlayLoop runs while this is true; its last frame or a PLAYER_DIE clears it.
	/// </summary>
	private bool isExecute_default_swing = true;
	
	void Destroy()
	{
		// Uses the same condition as the subscription in Awake.
		if(m_bAIPlayer == false)
			DHNotificationCenter.instance.RemoveObserver(this, "OnSequencFX");
		// The arrays are cleared here; Unity calls OnDestroy, not Destroy, so OnDestroy forwards
		// to this method.
		objects_sp1 = null;
		objects_sp2 = null;
		textures = null;
		textures_ver = null;
		textures_BackDoor = null;
	}
	
	void OnDestroy()
	{
		Destroy();
	}
	
	void Awake()
	{
		if(m_bAIPlayer == false)
			DHNotificationCenter.instance.AddObserver(this, OnSequencTextureFX, "OnSequencFX");
		
		m_Transform = transform;
		// The archer starts with the whirlwind object hidden; any other player starts with both
		// quad renderers hidden until an attack enables them.
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
			objWhirlWindFX.SetActive(false);
		else
		{
			m_LefttTransform.GetComponent<Renderer>().enabled = false;
			SetEnable(false,false);
		}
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
		// Overwrites any inspector value with every Texture under Resources/Texture/Sequence5, in
		// LoadAll order.
		objects_sp1 = Resources.LoadAll("Texture/Sequence5", typeof(Texture));
		textures_ver = new Texture[objects_sp1.Length];
		for(int i = 0;i < objects_sp1.Length;i++)
			textures_ver[i] = (Texture)objects_sp1[i];
		m_objUnlimitMode.SetActive(false);
		OnBackDoorResouseLoading();
		PlayWhirlWindFX(eID.ATTACK_WHIRL_WIND_END);
	}
	
	private void OnBackDoorResouseLoading()
	{
		// The key is the prefix plus the player index as an integer, e.g. "p_lv_2" for index 2.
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
		// Unboxing to int accepts a payload boxed as an int or as an int-based eID, as the AI path
		// passes it.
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
				// At level 5 or below these two IDs are ignored; having their own cases, they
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
			// Each call starts a separate loop; loops running together share frameCounter,
			// TextureLength and the flag.
			StartCoroutine(OnPlayLoop(IneID));
			break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	/// <summary>
	/// Quaternion.Euler applies the angles in Unity's Z, X, Y order; both pose setters work in the
	/// parent's local space.
	/// </summary>
	private void SetPositionRIght(Vector3 Pos,Vector3 Rot)
	{
		m_Transform.localPosition = Pos;
		m_Transform.localRotation = Quaternion.Euler(Rot.x,Rot.y,Rot.z);
	}
	
	private void SetPositionLeft(Vector3 Pos,Vector3 Rot)
	{
		m_LefttTransform.localPosition = Pos;
		m_LefttTransform.localRotation = Quaternion.Euler(Rot.x,Rot.y,Rot.z);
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

	/// <summary>
	/// The branch is chosen by the current player, not by the ID, which only selects this
	/// coroutine.
	/// </summary>
	private IEnumerator Whirl_WindStart(eID IneID)
	{
		float fRotate = 0f;
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			objWhirlWindFX.SetActive(true);
			float ftime = Time.time + 0.25f;
			while(ftime - Time.time > 0.0f)
			{
				// At 720 degrees per second, each quarter-second loop turns about -180 degrees, so
				// the two loops make roughly one full turn.
				fRotate -= Time.deltaTime * 360f * 2f;
				objWhirlWindFX.transform.localRotation = Quaternion.Euler(0,fRotate,0);
				yield return new WaitForEndOfFrame();
			}
			
			// Posted between the two spin phases, so the message arrives halfway through the turn.
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.FEMALE_ARCHER_SKILL_WRILWIND);
			ftime = Time.time + 0.25f;
			while(ftime - Time.time > 0.0f)
			{
				fRotate -= Time.deltaTime * 360f * 2f;
				objWhirlWindFX.transform.localRotation = Quaternion.Euler(0,fRotate,0);
				yield return new WaitForEndOfFrame();
			}
			
			objWhirlWindFX.SetActive(false);
		}
		else
		{
			objWhirlWindFX.SetActive(true);
			objWhirlWindFX.GetComponent<DHWhirlWindDustPos>().SetStart();
			
			// Gives the dust object time to start before the texture cycle.
			yield return new WaitForSeconds(0.3f);
			
			int countAttackTotal = textures_BackDoor.Length;	
			int count = 0;

			SetPositionRIght(new Vector3(0,1.5f,0),new Vector3(-90f,0,0));
			GetComponent<Renderer>().enabled = true;
			yield return new WaitForEndOfFrame();
			
			float fScale = 1.2f;
			float fTimd = 0;
			float fDegree = 360f;

			// Runs until other code clears m_bWhileWind; the flag is checked once per fixed
			// update.
			while(SingltonBase<DHGlobal>.Instance.m_bWhileWind)
			{	
				// fTimd grows by the frame time and wraps at 1, so the scale rises from 1.2 to 1.6
				// each second; after 0.5 s it is 1.4.
				fScale = Mathf.Lerp (1.2f, 1.6f, fTimd += Time.deltaTime);
				GetComponent<Renderer>().enabled = true;
				GetComponent<Renderer>().material.mainTexture = textures_BackDoor[count];
				// The negated Y scale mirrors the quad while keeping its size.
				m_Transform.localScale = new Vector3(fScale,-fScale,fScale);
				m_Transform.localRotation = Quaternion.Euler(90f,fDegree,0f);
				
				if(fTimd >= 1.0f)
					fTimd = 0f;
			
				count ++;
				// The angle steps 360, 330 and so on down to 30, then resets at 0, giving twelve
				// angles per cycle.
				fDegree -= 30.0f;
				if(fDegree <= 0)
					fDegree = 360;
				
				// Wraps the frame index, so the backdoor sequence repeats as long as the loop
				// runs.
				if(countAttackTotal <= count)
					count = 0;
				
				GetComponent<Renderer>().enabled = true;
				yield return new WaitForFixedUpdate();
			}
			// Hidden once the global flag drops, whatever frame was showing.
			GetComponent<Renderer>().enabled = false;
		}
	}
	
	/// <summary>
	/// The archer branch does nothing here, since its start coroutine hides the object itself.
	/// </summary>
	private IEnumerator Whirl_WindEnd()
	{
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
		}
		else
		{
			if(objWhirlWindFX.activeSelf)
			{
				// SetEnd is called before the 0.5 s wait, so the dust can finish before the object
				// is deactivated.
				objWhirlWindFX.GetComponent<DHWhirlWindDustPos>().SetEnd();
				yield return new WaitForSeconds(0.5f);
				objWhirlWindFX.SetActive(false);
			}
		}
		
		yield return new WaitForEndOfFrame();
	}
	
	/// <summary>
	/// Each backdoor texture shows once, one per fixed update: 20 textures at a 0.02 s fixed step
	/// take 0.4 s, then the quad hides.
	/// </summary>
	private IEnumerator OnCountAttack_BackDoor()
	{
		int countAttackTotal = textures_BackDoor.Length;	
		int count = 0;
		GetComponent<Renderer>().enabled = true;
		
		SetPositionRIght(new Vector3(0f,1.2f,0.5f),new Vector3(-90f,-100f,0f));         
		m_Transform.localScale = new Vector3(1.6f,1.6f,1.6f);
		while(countAttackTotal > count)
		{
			GetComponent<Renderer>().material.mainTexture = textures_BackDoor[count];
			count ++;
			yield return new WaitForFixedUpdate();
		}
		GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// Same frame loop as the back-to-front combo; only the pose and the mirrored scale differ.
	/// </summary>
	private IEnumerator OnAtkRiderAttackRight()
	{
		int countAttackTotal = textures_BackDoor.Length;	
		int count = 0;
		GetComponent<Renderer>().enabled = true;
		
		SetPositionRIght(new Vector3(0f,1.45f,0f),new Vector3(-45.75f,-66.5f,14.05f));
		m_Transform.localScale = new Vector3(1.55f,-1.55f,1f);
		
		while(countAttackTotal > count)
		{
			GetComponent<Renderer>().material.mainTexture = textures_BackDoor[count];
			count ++;
			yield return new WaitForFixedUpdate();
		}
		GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// Negative X and Y scale mirror the quad on both axes for the left rider combo.
	/// </summary>
	private IEnumerator OnAtkRiderAttackLeftComb()
	{
		int countAttackTotal = textures_BackDoor.Length;	
		int count = 0;
		GetComponent<Renderer>().enabled = true;
		
		SetPositionRIght(new Vector3(0f,1.3f,0f),new Vector3(-64f,45f,65f));
		m_Transform.localScale = new Vector3(-1.55f,-1.55f,1f);
		
		while(countAttackTotal > count)
		{
			GetComponent<Renderer>().material.mainTexture = textures_BackDoor[count];
			count ++;
			yield return new WaitForFixedUpdate();
		}
		GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// The -1.35 Y scale mirrors the quad vertically for the right side attack.
	/// </summary>
	private IEnumerator OnAttackRightSide()
	{
		int countAttackTotal = textures_BackDoor.Length;	
		int count = 0;
		GetComponent<Renderer>().enabled = true;
		
		SetPositionRIght(new Vector3(0f,1.2f,0.5f),new Vector3(-75f,-90f,0f));
		m_Transform.localScale = new Vector3(1.35f,-1.35f,1.35f);
		
		while(countAttackTotal > count)
		{
			GetComponent<Renderer>().material.mainTexture = textures_BackDoor[count];
			count ++;
			yield return new WaitForFixedUpdate();
		}
		GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// The left side attack mirrors on X instead, opposite to the right side.
	/// </summary>
	private IEnumerator OnAttackLeftSide()
	{
		int countAttackTotal = textures_BackDoor.Length;	
		int count = 0;
		GetComponent<Renderer>().enabled = true;
		
		SetPositionRIght(new Vector3(0f,1.2f,0.5f),new Vector3(-80f,-90f,160f));
		m_Transform.localScale = new Vector3(-1.35f,1.35f,1.35f);
		
		while(countAttackTotal > count)
		{
			GetComponent<Renderer>().material.mainTexture = textures_BackDoor[count];
			count ++;
			yield return new WaitForFixedUpdate();
		}
		GetComponent<Renderer>().enabled = false;
	}
	
	//일반 스윙 및 두번째 스킬 공격
	private IEnumerator OnPlayLoop(eID IneID)
	{
		// Reset on entry so an earlier PLAYER_DIE does not stop this attack.
		isExecute_default_swing = true;

		frameCounter = 0;
		// SetPosition sets TextureLength only for its three IDs; other IDs keep the previous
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
			// Stops one frame short: 10 textures show frames 0 to 8. A length of 0 gives a limit
			// of -1, so one pass runs.
			if(frameCounter >= TextureLength-1)
				isExecute_default_swing = false;
			
			// The second skill already waited 0.025 s above, so it adds only an end-of-frame wait
			// here.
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
		// Both quads are hidden once the loop ends, whether by the last frame or by PLAYER_DIE.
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
	/// Each case picks which quads show, the frame count and the pose; the dash mirrors the right
	/// quad with a -1 Y scale.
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
