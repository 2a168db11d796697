/*
 * Receives animation events for a PVP female archer and turns them into sounds, spawned arrows and
 * effects, sword hit state and notifications. Start runs only outside PVP lobby mode. There it
 * connects OnEventSound to the dungeon manager's sound manager and fills PoolManager,
 * DhControlerBase and m_Transform, the parent transform that serves as the character origin.
 * OnPlayAttackOff and OnSkilltoSky fill these references again if they are still null when the
 * event fires. Arrows and effects are instantiated from prefabs returned by
 * PoolManager.GetObjectList and placed at m_LeftHand. The DHGlobal singleton's bCritial and
 * m_bRoll flags are shared with the rest of the game and are set or cleared here.
 */
using UnityEngine;
using DungeonDLL;
using System;

public class DHPVPFemaleArcherAnimFunction : MonoBehaviour {

    /// <summary>
    /// Signature for sound callbacks: the GameObject that makes the sound and the eID of the sound
    /// to play.
    /// </summary>
    public delegate void eIDDelegate(GameObject go, eID IneID);
    public GameObject m_PlayerSword;

    /// <summary>
    /// Start sets this to true, and every CloneArcherTrasform call in OnPlayAttackOff sets it to
    /// true again.
    /// </summary>
    bool IamPvPPlayer;            //나는 PVP 용 player다.
    public DHPoolBase PoolManager;
    /// <summary>
    /// Holds the parent of this object, not this transform. It is the origin for the sky shot and
    /// is handed to each arrow.
    /// </summary>
    Transform m_Transform;
    DHControlBase DhControlerBase;
    public eIDDelegate OnEventSound;
    public Transform m_LeftHand;

    void Start() 
    {
        // Set before the mode check, so it is also true in PVP lobby mode, where nothing else in
        // Start runs.
        IamPvPPlayer = true;
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.PVP_LOBBY)
        {
            if (DHUIScene.DungeonManager != null)
            {
                // Without this subscription OnEventSound stays null and the unchecked sound calls
                // below throw.
                OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
            }
            else
            {
                Debug.Log(" NULL 이다. DHDungueonManager.DungeonManager.m_SoundManager ");
            }
            // Animation events fire on this child object, but positions and directions are taken
            // from its parent.
            m_Transform = transform.parent;


            // Inspector-assigned references win; the dungeon manager's copies are used only when
            // these fields are left empty.
            if (null == PoolManager && null != DHUIScene.DungeonManager) PoolManager = DHUIScene.DungeonManager.m_PoolManager;
            if (null == DhControlerBase && null != DHUIScene.DungeonManager) DhControlerBase = DHUIScene.DungeonManager.m_PlayerController;

        }

    }

    /// <summary>
    /// The animation event passes the index. -1, 1 and 2 always play a fixed sound. Any other
    /// value, including the default 0, plays the base attack sound only about half the time.
    /// </summary>
    void OnBaseAttakSnd(int iIndex = 0)
    {
        if (iIndex == -1)
        {
            OnEventSound(gameObject, eID.FEMALE_ARCHER_ATK_BASE);
        }
        else if (iIndex == 1)
        {
            OnEventSound(gameObject, eID.FEMALE_ARCHER_SKILL1);

        }
        else if (iIndex == 2)
        {
            OnEventSound(gameObject, eID.FEMALE_ARCHER_SKILL_WRILWIND);
        }
        else
        {
            // The int overload of Range excludes the upper bound, so values run from 0 to 999.
            // Only 501 to 999 pass the next test, which is 499 chances in 1000.
            int iRandScre = UnityEngine.Random.Range(0, 1000);

            if (iRandScre > 500)
            {
                OnEventSound(gameObject, eID.FEMALE_ARCHER_ATK_BASE);
            }
        }

    }

    /// <summary>
    /// 허공샷 
    /// </summary>
    void OnSkilltoSky()
    {
        // Clones the prefab rather than reusing a pooled instance. It is created at the origin and
        // moved afterwards.
        GameObject goWhirWind = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.ARCHER_SKILL_1), Vector3.zero, Quaternion.identity);


        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            // The prefab must carry Down_Arrow_DeadTime, otherwise GetComponent returns null and
            // this call throws in PVP battle mode.
            goWhirWind.GetComponent<Down_Arrow_DeadTime>().SetPvpMode(true);
        }

        if (null == m_Transform) m_Transform = transform.parent;
        // The clone has no parent, so its local position is its world position. Example: parent at
        // (1,0,1) facing +z gives (1,0,4).
        goWhirWind.transform.localPosition = m_Transform.forward * 3f + m_Transform.position;
        goWhirWind.transform.rotation = Quaternion.identity;

        // Activation comes after placement, so the object is enabled at its final pose.
        goWhirWind.SetActive(true);

        return;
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

    /// <summary>
    /// A positive iOn arms the right-hand sword and posts the message and effect notifications.
    /// Zero or less disarms it. Then -5 posts nothing, -3 posts OnPVPSwingFinish with true, and any
    /// other value posts it with false.
    /// </summary>
    void OnPlayerFronSwordAttack(int iOn)
    {

        if (iOn > 0)
        {
            Debug.Log("==========================OnPlayerFronSwordAttack==============================");
            m_PlayerSword.GetComponent<DHPVPSword>().SetSwordState(true, eHAND.RIGHT);

            DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.ATTACK_HOR_RIGHT);
            DHNotificationCenter.instance.PostNotification("OnPvpSequencFX", eID.ATTACK_HOR_RIGHT);
        }
        else
        {

            // The critical flag is cleared when the swing ends, before the sword is disarmed.
            SingltonBase<DHGlobal>.Instance.bCritial = false;
            m_PlayerSword.GetComponent<DHPVPSword>().SetSwordState(false, eHAND.RIGHT);
            // -1 : Player  , 3 : Callback Animation
            // -3 : AI
            if (iOn != -5)
            {
                if (iOn == -3)
                {
                    DHNotificationCenter.instance.PostNotification("OnPVPSwingFinish", true);
                }
                else
                {
                    DHNotificationCenter.instance.PostNotification("OnPVPSwingFinish", false);
                }
            }
        }





    }



    /// <summary>
    /// iOn selects the volley. 1 fires one arrow. 2 fires two arrows at +25 and -25 degrees yaw. 3
    /// fires three arrows at 0, +25 and -25 degrees. 4 fires the same three with speeds 20, 25 and
    /// 22. Values above 4 roll a critical but spawn nothing. Zero or less only resets state and
    /// plays the release sound.
    /// </summary>
    void OnPlayAttackOff(int iOn)
    {
        SingltonBase<DHGlobal>.Instance.m_bRoll = false;
        // This lazy fill dereferences DHUIScene.DungeonManager without a check, so the manager
        // must exist whenever the field is still null here.
        if (null == PoolManager)
            PoolManager = DHUIScene.DungeonManager.m_PoolManager;


        if (null == DhControlerBase)
            DhControlerBase = DHUIScene.DungeonManager.m_PlayerController;
        if (null == m_Transform) m_Transform = transform.parent;



        // The release sound plays on every call, including non-positive iOn values that spawn no
        // arrow.
        if (OnEventSound != null)
            OnEventSound(gameObject, eID.SND_BOW_RELEASE);
        if (iOn > 0)
        {

            // The critical flag is rolled once per call, before any arrow of the volley is
            // spawned.
            SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
            if (iOn == 1)
            {
                //화살
                GameObject goArrow = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                goArrow.transform.position = m_LeftHand.position;

                goArrow.transform.rotation = m_LeftHand.rotation;
                goArrow.SetActive(true);
                // The argument is an assignment expression: it stores true in IamPvPPlayer and
                // passes true.
                goArrow.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(m_Transform, IamPvPPlayer = true);
                //이펙트백
                GameObject goEffect = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.FX_ARCHER_BASE), Vector3.zero, Quaternion.identity);
                goEffect.transform.position = m_LeftHand.position;
                goEffect.transform.rotation = m_LeftHand.rotation;
                goEffect.SetActive(true);
            }

            else if (iOn == 2)
            {
                //화살
                GameObject goArrow = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                goArrow.transform.position = m_LeftHand.position;
                // Multiplying on the right turns the arrow 25 degrees about the hand's own Y axis,
                // not the world's.
                goArrow.transform.rotation = m_LeftHand.rotation * Quaternion.Euler(0, 25, 0);
                goArrow.SetActive(true);

                goArrow.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(m_Transform, IamPvPPlayer = true);


                //화살
                GameObject goArrow2 = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                goArrow2.transform.position = m_LeftHand.position;
                goArrow2.transform.Rotate(m_LeftHand.rotation.x, m_LeftHand.rotation.y - 10f, m_LeftHand.rotation.z);
                goArrow2.transform.rotation = m_LeftHand.rotation * Quaternion.Euler(0, -25, 0); ;
                goArrow2.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(m_Transform, IamPvPPlayer = true);
                goArrow2.SetActive(true);
                //이펙트백
                GameObject goEffect = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.FX_ARCHER_BASE), Vector3.zero, Quaternion.identity);
                goEffect.transform.position = m_LeftHand.position;
                goEffect.transform.rotation = m_LeftHand.rotation;
                goEffect.SetActive(true);
            }

            else if (iOn == 3)
            {
                //화살
                GameObject goArrow = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                goArrow.transform.position = m_LeftHand.position;
                goArrow.transform.rotation = m_LeftHand.rotation;
                goArrow.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(m_Transform, IamPvPPlayer = true);
                goArrow.SetActive(true);

                GameObject goArrow2 = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                goArrow2.transform.position = m_LeftHand.position;
                goArrow2.transform.rotation = m_LeftHand.rotation * Quaternion.Euler(0, 25, 0);
                goArrow2.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(m_Transform, IamPvPPlayer = true);
                goArrow2.SetActive(true);


                //화살
                GameObject goArrow3 = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                goArrow3.transform.position = m_LeftHand.position;
                goArrow3.transform.Rotate(m_LeftHand.rotation.x, m_LeftHand.rotation.y - 10f, m_LeftHand.rotation.z);
                goArrow3.transform.rotation = m_LeftHand.rotation * Quaternion.Euler(0, -25, 0); ;
                goArrow3.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(m_Transform, IamPvPPlayer = true);
                goArrow3.SetActive(true);


                //이펙트백
                GameObject goEffect = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.FX_ARCHER_BASE), Vector3.zero, Quaternion.identity);
                goEffect.transform.position = m_LeftHand.position;
                goEffect.transform.rotation = m_LeftHand.rotation;
                goEffect.SetActive(true);
            }
            else if (iOn == 4)
            {
                //화살
                GameObject goArrow = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                goArrow.transform.position = m_LeftHand.position;
                goArrow.transform.rotation = m_LeftHand.rotation;
                goArrow.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(m_Transform, IamPvPPlayer = true);
                goArrow.SetActive(true);

                // Speeds are set per arrow after activation: 20 for the centre arrow, 25 for the
                // +25 degree one, 22 for the -25 degree one.
                goArrow.GetComponent<DHFemaleArcherFire>().speed_Arrow = 20f;

                GameObject goArrow2 = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                goArrow2.transform.position = m_LeftHand.position;
                goArrow2.transform.rotation = m_LeftHand.rotation * Quaternion.Euler(0, 25, 0);
                goArrow2.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(m_Transform, IamPvPPlayer = true);
                goArrow2.SetActive(true);

                goArrow2.GetComponent<DHFemaleArcherFire>().speed_Arrow = 25f;


                //화살
                GameObject goArrow3 = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.ARCHER_ARROW_BASE), Vector3.zero, Quaternion.identity);
                goArrow3.transform.position = m_LeftHand.position;
                goArrow3.transform.Rotate(m_LeftHand.rotation.x, m_LeftHand.rotation.y - 10f, m_LeftHand.rotation.z);
                goArrow3.transform.rotation = m_LeftHand.rotation * Quaternion.Euler(0, -25, 0); ;
                goArrow3.GetComponent<DHFemaleArcherFire>().CloneArcherTrasform(m_Transform, IamPvPPlayer = true);
                goArrow3.SetActive(true);

                goArrow3.GetComponent<DHFemaleArcherFire>().speed_Arrow = 22f;

                //이펙트백
                GameObject goEffect = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.FX_ARCHER_BASE), Vector3.zero, Quaternion.identity);
                goEffect.transform.position = m_LeftHand.position;
                goEffect.transform.rotation = m_LeftHand.rotation;
                goEffect.SetActive(true);
            }
        }
    }

}
