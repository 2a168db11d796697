/*
 * Spawns the female archer's arrows, bow effects and sky-skill object, and forwards attack sounds
 * and sword-swing notifications. The pool manager, player controller and sound handler it uses all
 * come from DHUIScene.DungeonManager. Start wires the sound delegate and caches these references
 * unless the mode is PVP_LOBBY, and OnPlayAttackOff fetches the pool and controller again while
 * they are still null. Each arrow is cloned from a pool template at m_LeftHand, receives the
 * parent transform through CloneArcherTrasform and is then activated.
 */
using UnityEngine;
using DungeonDLL;

public class DHFemaleArcherAnimFunction : MonoBehaviour 
{

	public GameObject m_PlayerSword;
    /// <summary>
    /// Set to false in Start and again by every CloneArcherTrasform call, which assigns false to it
    /// inside the argument list.
    /// </summary>
    bool IamPvPPlayer;
    public DHPoolBase PoolManager;
    /// <summary>
    /// Signature of the sound callbacks: the object the sound comes from and the sound's eID.
    /// </summary>
    public delegate void eIDDelegate(GameObject go, eID IneID);
    /// <summary>
    /// Multicast handler invoked directly by the sound methods; Start subscribes the dungeon sound
    /// manager's OnEventSound to it.
    /// </summary>
    public eIDDelegate OnEventSound;
    /// <summary>
    /// Parent of this object, cached in Start; it is the origin for the sky skill and is handed to
    /// every spawned arrow.
    /// </summary>
    Transform m_Transform;
	/// <summary>
	/// Arrows and bow effects take their start position and base rotation from this transform.
	/// </summary>
	public Transform m_LeftHand; 
	private DHControlBase DhControlerBase;
	
	void Start()
	{
        // In PVP_LOBBY none of the references below are filled, so m_Transform stays null and
        // OnEventSound has no subscriber.
        IamPvPPlayer = false;
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.PVP_LOBBY) 
        {                  
            if (DHUIScene.DungeonManager != null)
            {
                this.OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
            }
            else
            {
                Debug.Log(" NULL 이다. DHDungueonManager.DungeonManager.m_SoundManager ");
            }
            // The parent is cached rather than this object's own transform, so skill placement
            // follows the parent's position and facing.
            this.m_Transform = this.transform.parent;
            // A pool assigned in the inspector is kept; otherwise the dungeon's pool is used when
            // a dungeon manager exists.
            if (this.PoolManager == null && DHUIScene.DungeonManager != null)
            {
                this.PoolManager = DHUIScene.DungeonManager.m_PoolManager;
            }
            if (this.DhControlerBase == null && DHUIScene.DungeonManager != null)
            {
                this.DhControlerBase = DHUIScene.DungeonManager.m_PlayerController;
            }
        }
	}

	void OnBaseAttakSnd( int iIndex = 0)
	{
		
		// Index -1 plays the base attack sound, 1 plays skill 1, and 2 plays whirlwind; any other
		// value, including the default 0, plays the base sound only on a random roll.
		if(iIndex == -1)
		{
            OnEventSound(base.gameObject, eID.FEMALE_ARCHER_ATK_BASE);
		}
		else if(iIndex == 1)
		{
            OnEventSound(base.gameObject, eID.FEMALE_ARCHER_SKILL1);
		}
        else if (iIndex == 2)
        {
            Debug.Log("FEMALE_ARCHER_SKILL_WRILWIND>>>>>>>>>>>>");
            OnEventSound(base.gameObject, eID.FEMALE_ARCHER_SKILL_WRILWIND);
        }
		else
		{
			// The integer overload excludes the upper bound, so min is 0 to 999; only 501 to 999
			// pass, which is 499 of 1000 rolls, about 49.9 percent.
			int min = Random.Range(0, 1000);
			if(min > 500)
			{
                OnEventSound(base.gameObject, eID.FEMALE_ARCHER_ATK_BASE);
			}
		}
	}

    void OnSkilltoSky()
    {
        // The clone is created at the origin and then moved, so the spawn position passed here has
        // no effect on where it ends up.
        GameObject go = (GameObject)Instantiate(PoolManager.GetObjectList(eID.ARCHER_SKILL_1), Vector3.zero, Quaternion.identity);
        // Only PVP_BATTLE calls SetPvpMode, with false; in other modes the object keeps its
        // template setting.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            go.GetComponent<Down_Arrow_DeadTime>().SetPvpMode(false);
        }
        // The object is placed 3 units ahead of the parent. For example, a parent at (0,0,0)
        // facing +z gives (0,0,3). The clone has no parent, so its local position is its world
        // position.
        go.transform.localPosition = m_Transform.forward * 3 + m_Transform.position;
        go.transform.rotation = Quaternion.identity;
        go.SetActive(true);
    }

    void OnSkilltoWhrilWind()
    {

    }

    void OnSkilltoRoll()
    {
    }

    void OnSkillArrowCircle()
    {
    }

	void OnPlayerFronSwordAttack(int iOn)
	{
		// A positive iOn turns the right-hand sword on and posts the attack and effect messages
		// for ATTACK_HOR_RIGHT. Any other value turns the sword off.
		if(iOn > 0)
		{
			m_PlayerSword.GetComponent<DHSword>().SetSwordState(true , eHAND.RIGHT);
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ATTACK_HOR_RIGHT);
            DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_HOR_RIGHT);
		}
		else
		{
			// The critical flag is cleared whenever a swing ends, so the next attack starts
			// without a critical.
			SingltonBase<DHGlobal>.Instance.bCritial = false;
			m_PlayerSword.GetComponent<DHSword>().SetSwordState(false , eHAND.RIGHT );
			
			// -5 ends the swing silently, -3 posts OnSwingFinish with true, and every other
			// non-positive value posts it with false.
			if (iOn != -5)
            {
				if (iOn == (-3))
                {
                    DHNotificationCenter.instance.PostNotification("OnSwingFinish" , true);
                }
				else
                {
                    DHNotificationCenter.instance.PostNotification("OnSwingFinish" , false);
                }
			}
		}
	}	
	void OnPlayAttackOff(int iOn)
	{
        // The roll flag is cleared on every call, whatever iOn is.
        SingltonBase<DHGlobal>.Instance.m_bRoll = false;
        if (this.PoolManager == null)
        {
            this.PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        if (this.DhControlerBase == null)
        {
            this.DhControlerBase = DHUIScene.DungeonManager.m_PlayerController;
        }

        // The release sound plays for every iOn, including zero and negative values, before any
        // arrow is created.
        this.OnEventSound(base.gameObject, eID.SND_BOW_RELEASE);

        if (iOn > 0)
        {
            GameObject asd;
            // Critical is rolled once per call with a positive iOn, before the arrows are created.
            // Values above 4 still roll but spawn nothing.
            SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
            // iOn selects the volley: 1 fires one arrow, 2 fires two arrows fanned at plus and
            // minus 25 degrees of yaw, 3 adds a centre arrow to that fan, and 4 fires the
            // three-arrow fan with set speeds.
            if (iOn == 1)
            {
                asd = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                asd.transform.position = this.m_LeftHand.position;
                asd.transform.rotation = this.m_LeftHand.rotation;
                asd.SetActive(true);
                // The argument stores false in IamPvPPlayer and passes that same false.
                asd.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(this.m_Transform, this.IamPvPPlayer = false);
                GameObject objFX = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.FX_ARCHER_BASE), Vector3.zero, Quaternion.identity);
                objFX.transform.position = this.m_LeftHand.position;
                objFX.transform.rotation = this.m_LeftHand.rotation;
                objFX.SetActive(true);
            }
            else
            {
                if (iOn == 2)
                {
                    asd = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                    asd.transform.position = this.m_LeftHand.position;
                    // Rotating 25 degrees about the hand's y axis one way, and 25 degrees the
                    // other way below, spreads the pair 50 degrees apart.
                    asd.transform.rotation = this.m_LeftHand.rotation * Quaternion.Euler(0f, 25f, 0f);
                    asd.SetActive(true);
                    asd.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(this.m_Transform, this.IamPvPPlayer = false);
                    GameObject arrow = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                    arrow.transform.position = this.m_LeftHand.position;
                    arrow.transform.Rotate(this.m_LeftHand.rotation.x, this.m_LeftHand.rotation.y - 10f, this.m_LeftHand.rotation.z);
                    arrow.transform.rotation = this.m_LeftHand.rotation * Quaternion.Euler(0f, -25f, 0f);
                    arrow.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(this.m_Transform, this.IamPvPPlayer = false);
                    arrow.SetActive(true);
                    // Each volley creates one bow effect at the hand, however many arrows it
                    // fires.
                    GameObject fx_bow = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.FX_ARCHER_BASE), Vector3.zero, Quaternion.identity);
                    fx_bow.transform.position = this.m_LeftHand.position;
                    fx_bow.transform.rotation = this.m_LeftHand.rotation;
                    fx_bow.SetActive(true);
                }
                else
                {
                    // Same fan as iOn 2 plus an arrow along the hand's own rotation, giving three
                    // arrows at 0, +25 and -25 degrees.
                    if (iOn == 3)
                    {
                        asd = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                        asd.transform.position = this.m_LeftHand.position;
                        asd.transform.rotation = this.m_LeftHand.rotation;
                        asd.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(this.m_Transform, this.IamPvPPlayer = false);
                        asd.SetActive(true);
                        GameObject obj3 = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                        obj3.transform.position = this.m_LeftHand.position;
                        obj3.transform.rotation = this.m_LeftHand.rotation * Quaternion.Euler(0f, 25f, 0f);
                        obj3.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(this.m_Transform, this.IamPvPPlayer = false);
                        obj3.SetActive(true);
                        GameObject arrow3 = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                        arrow3.transform.position = this.m_LeftHand.position;
                        arrow3.transform.Rotate(this.m_LeftHand.rotation.x, this.m_LeftHand.rotation.y - 10f, this.m_LeftHand.rotation.z);
                        arrow3.transform.rotation = this.m_LeftHand.rotation * Quaternion.Euler(0f, -25f, 0f);
                        arrow3.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(this.m_Transform, this.IamPvPPlayer = false);
                        arrow3.SetActive(true);
                        GameObject fx_bow3 = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.FX_ARCHER_BASE), Vector3.zero, Quaternion.identity);
                        fx_bow3.transform.position = this.m_LeftHand.position;
                        fx_bow3.transform.rotation = this.m_LeftHand.rotation;
                        fx_bow3.SetActive(true);
                    }
                    else
                    {
                        if (iOn == 4)
                        {
                            asd = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                            asd.transform.position = this.m_LeftHand.position;
                            asd.transform.rotation = this.m_LeftHand.rotation;
                            asd.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(this.m_Transform, this.IamPvPPlayer = false);
                            asd.SetActive(true);
                            // Speeds are written after activation: 20 for the centre arrow, 25 for
                            // the +25 degree arrow and 22 for the -25 degree arrow.
                            asd.GetComponent<DHFemaleArcherFire>().speed_Arrow = 20f;
                            GameObject obj5 = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                            obj5.transform.position = this.m_LeftHand.position;
                            obj5.transform.rotation = this.m_LeftHand.rotation * Quaternion.Euler(0f, 25f, 0f);
                            obj5.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(this.m_Transform, this.IamPvPPlayer = false);
                            obj5.SetActive(true);
                            obj5.GetComponent<DHFemaleArcherFire>().speed_Arrow = 25f;
                            GameObject obj6 = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                            obj6.transform.position = this.m_LeftHand.position;
                            obj6.transform.Rotate(this.m_LeftHand.rotation.x, this.m_LeftHand.rotation.y - 10f, this.m_LeftHand.rotation.z);
                            obj6.transform.rotation = this.m_LeftHand.rotation * Quaternion.Euler(0f, -25f, 0f);
                            obj6.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(this.m_Transform, this.IamPvPPlayer = false);
                            obj6.SetActive(true);
                            obj6.GetComponent<DHFemaleArcherFire>().speed_Arrow = 22f;
                            GameObject fx_bow4 = (GameObject)Instantiate(this.PoolManager.GetObjectList(eID.FX_ARCHER_BASE), Vector3.zero, Quaternion.identity);
                            fx_bow4.transform.position = this.m_LeftHand.position;
                            fx_bow4.transform.rotation = this.m_LeftHand.rotation;
                            fx_bow4.SetActive(true);
                        }
                    }
                }
            }
        }
        else
        {
        }
	}
}
