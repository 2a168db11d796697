/*
 * Plays sprite-sequence slash effects on two quad renderers, this object and a left-side
 * transform, and shows or hides a whirlwind dust object, driven by eID values that arrive through
 * the notification center or through the public AI entry points. Awake registers for
 * "OnPvpSequencFX" and hides both renderers, and Start loads the two texture sequences from
 * Resources. OnSequencTextureFX then sends each eID to a coroutine that poses and scales a
 * renderer, swaps its mainTexture frame by frame and hides it again. The looped effects share
 * frameCounter, TextureLength and the isExecute_default_swing flag, so a PLAYER_DIE event or a
 * newly started loop changes every loop still in flight.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPVPPlaneFXManager : MonoBehaviour {

    /// <summary>
    /// Keeps OnPlayLoop running; it is cleared by PLAYER_DIE or when the frame limit is reached,
    /// and set back to true by each new loop.
    /// </summary>
    bool isExecute_default_swing = true;
    public bool m_bAIPlayer;

    public GameObject m_objUnlimitMode;
    /// <summary>
    /// Raw results of Resources.LoadAll, held only until they are copied into the typed texture
    /// arrays.
    /// </summary>
    Object[] objects_sp1;
    Object[] objects_sp2;
    /// <summary>
    /// Not filled by this class; only its Length is read, in SetPosition for ATTACK_HOR_LEFT_HAND.
    /// </summary>
    public Texture[] textures;
    /// <summary>
    /// Frames from Texture/Sequence5, filled in Start and indexed by frameCounter in OnPlayLoop.
    /// </summary>
    public Texture[] textures_ver; 
    /// <summary>
    /// Frames from Texture/Sequence2, played by the left, right and back-door attack coroutines.
    /// </summary>
    public Texture[] textures_BackDoor;
    /// <summary>
    /// Index of the next frame in OnPlayLoop; reset to 0 when each loop starts.
    /// </summary>
    int frameCounter = 0;
    Transform m_Transform;
    public Transform m_LefttTransform;
    public GameObject objWhirlWindFX;

    public Color tempColor;

    /// <summary>
    /// Frame limit for OnPlayLoop, set by SetPosition; for eIDs SetPosition does not handle it
    /// keeps its last value, which starts at 0.
    /// </summary>
    int TextureLength = 0;

    /// <summary>
    /// Named Destroy, not OnDestroy; Unity reaches it through OnDestroy below, which removes
    /// the observer when this component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        Destroy();
    }

    /// <summary>
    /// Unregisters the handler added in Awake, then drops the loaded texture arrays.
    /// </summary>
    void Destroy()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnPvpSequencFX");
        objects_sp1 = null;
        objects_sp2 = null;
        textures = null;
        textures_ver = null;
        textures_BackDoor = null;
    }

    /// <summary>
    /// Registers before any effect can be posted and hides both renderers; m_LefttTransform must
    /// already be assigned in the inspector because it is used here.
    /// </summary>
    void Awake () {
        DHNotificationCenter.instance.AddObserver(this, OnSequencTextureFX, "OnPvpSequencFX");
        m_Transform = this.transform;
        m_LefttTransform.GetComponent<Renderer>().enabled = false;
        SetEnable(false,false);
    }

    public void OnSwing(bool ison)
    {
       
    }

    /// <summary>
    /// Shows or hides this object's renderer (the right side) and the left transform's renderer
    /// independently.
    /// </summary>
    void SetEnable(bool bRight , bool bLeft)
    {
        this.GetComponent<Renderer>().enabled = bRight;
        m_LefttTransform.GetComponent<Renderer>().enabled = bLeft;
    }
    /// <summary>
    /// Loads the Sequence5 frames, hides the unlimit-mode object, loads the back-door frames and
    /// sends a whirlwind end, so a dust effect that is active in the scene is faded out at startup.
    /// </summary>
    void Start() {
        objects_sp1 = Resources.LoadAll("Texture/Sequence5", typeof(Texture));
        textures_ver = new Texture[objects_sp1.Length];
        for (int i = 0; i < objects_sp1.Length; i++) textures_ver[i] = (Texture)objects_sp1[i];
        m_objUnlimitMode.SetActive(false);
        OnBackDoorResouseLoading();
		PlayWhirlWindFX(eID.ATTACK_WHIRL_WIND_END);
    }

	void OnBackDoorResouseLoading()
	{
        objects_sp2 = Resources.LoadAll("Texture/Sequence2", typeof(Texture));
        textures_BackDoor = new Texture[objects_sp2.Length];
        // Fills from the last index down, but each element lands at its own index, so the result
        // has the same order as a forward copy.
        for (int i = objects_sp2.Length - 1; 0 <= i; i--)
		{
            textures_BackDoor[i] = (Texture)objects_sp2[i];
		}
	}

    /// <summary>
    /// Lets a caller drive the same dispatch directly, without posting a notification.
    /// </summary>
    public void OnSequenceTextureForAI(eID IneID)
    {
        OnSequencTextureFX(IneID);
    }
    /// <summary>
    /// The notification payload must be a boxed eID, or the cast throws. Whirlwind IDs go to
    /// PlayWhirlWindFX, PLAYER_DIE stops a running loop, the two horizontal attacks and the
    /// back-to-front combo each play the back-door sequence in their own pose, and every other ID
    /// runs OnPlayLoop.
    /// </summary>
    void OnSequencTextureFX(object obj)
    {
        eID IneID = (eID)obj;

        switch (IneID)
        {
            case (eID.ATTACK_WHIRL_WIND):
		        PlayWhirlWindFX(IneID);
                break;
            case (eID.ATTACK_WHIRL_WIND_END):
		        PlayWhirlWindFX(IneID);
                break;
            case (eID.PLAYER_DIE):
                // Only clears the flag; a running OnPlayLoop sees it at its next check, ends and
                // hides both renderers.
                isExecute_default_swing = false;
                break;
            case (eID.ATTACK_HOR_LEFT_HAND):
                StartCoroutine("OnAttackLeftSide");
                break;
            case (eID.ATTACK_HOR_RIGHT):
                StartCoroutine("OnAttackRightSide");
                break;
            case (eID.ATTACK_BACK_TO_FRONT_COMBO):
		        StartCoroutine("OnCountAttack_BackDoor");
				break;
            default:
                StartCoroutine(OnPlayLoop(IneID));
                break;

        }
       
    }

    void Update ()
	{

    }

    /// <summary>
    /// Sets this object's local pose; Rot holds Euler angles in degrees, converted with
    /// Quaternion.Euler.
    /// </summary>
    void SetPositionRIght(Vector3 Pos, Vector3 Rot)
    {
        m_Transform.localPosition = Pos;
        m_Transform.localRotation = Quaternion.Euler(Rot.x, Rot.y, Rot.z);
    }

    void SetPositionLeft(Vector3 Pos, Vector3 Rot)
    {
        m_LefttTransform.localPosition = Pos;
        m_LefttTransform.localRotation = Quaternion.Euler(Rot.x, Rot.y, Rot.z);
    }
    public void PlayWhirlWindFXAI(eID IneId)
    {
        PlayWhirlWindFX(IneId);
    }
    /// <summary>
    /// A start shows the dust object and calls SetStart. An end runs as a coroutine so the dust can
    /// finish before the object is disabled. Other IDs do nothing.
    /// </summary>
    void PlayWhirlWindFX(eID IneID)
    {
        if (IneID == eID.ATTACK_WHIRL_WIND)
        {
            objWhirlWindFX.SetActive(true);
            objWhirlWindFX.GetComponent<DHWhirlWindDustPos>().SetStart();
        }
        else if (IneID == eID.ATTACK_WHIRL_WIND_END)
        {
            StartCoroutine("Whirl_WindEnd");
        }
    }

    IEnumerator Whirl_WindStart()
    {
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Does nothing if the dust object is already inactive; otherwise it calls SetEnd, waits half a
    /// second and then deactivates the object.
    /// </summary>
    IEnumerator Whirl_WindEnd()
    {
        if (objWhirlWindFX.activeSelf)
        {
            objWhirlWindFX.GetComponent<DHWhirlWindDustPos>().SetEnd();
            yield return new WaitForSeconds(0.5f);
            objWhirlWindFX.SetActive(false);
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Shows the right renderer in a fixed pose at 1.5 scale, assigns one back-door frame per step
    /// and hides the renderer afterwards. With 24 frames it runs 24 steps; with an empty array the
    /// renderer is hidden again without showing a frame.
    /// </summary>
    IEnumerator OnCountAttack_BackDoor()
    {
        int countAttackTotal = textures_BackDoor.Length;
        int count = 0;
        this.GetComponent<Renderer>().enabled = true;
        SetPositionRIght(new Vector3(0.0f, 1.2f, 0.5f), new Vector3(-90.0f, -100.0f, 0.0f));
        m_Transform.localScale = new Vector3 (1.5f, 1.5f,1.5f);
        while (countAttackTotal > count)
        {
            this.GetComponent<Renderer>().material.mainTexture = textures_BackDoor[count];
            count++;
            // Advances one frame per physics step, so playback speed follows the fixed timestep
            // rather than the render rate.
            yield return new WaitForFixedUpdate(); 
        }
        this.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Same playback as the back-door combo with a different rotation; the negative Y scale mirrors
    /// the quad vertically.
    /// </summary>
    IEnumerator OnAttackRightSide() 
    {
        int countAttackTotal = textures_BackDoor.Length;
        int count = 0;
        this.GetComponent<Renderer>().enabled = true;
        SetPositionRIght(new Vector3(0.0f, 1.2f, 0.5f), new Vector3(-75.0f, -35.0f, 0.0f));
        m_Transform.localScale = new Vector3(1.2f, -1.2f, 1.2f);
        while (countAttackTotal > count)
        {
            this.GetComponent<Renderer>().material.mainTexture = textures_BackDoor[count];
            count++;
            yield return new WaitForFixedUpdate();
        }
        this.GetComponent<Renderer>().enabled = false;
    }
    /// <summary>
    /// Same playback with its own rotation; the negative X scale mirrors the quad horizontally.
    /// </summary>
    IEnumerator OnAttackLeftSide()
    {
        int countAttackTotal = textures_BackDoor.Length;
        int count = 0;
        this.GetComponent<Renderer>().enabled = true;
        SetPositionRIght(new Vector3(0.0f, 1.2f, 0.5f), new Vector3(-80.0f, -80.0f, 160.0f));
        m_Transform.localScale = new Vector3(-1.2f, 1.2f, 1.2f);
        while (countAttackTotal > count)
        {
            this.GetComponent<Renderer>().material.mainTexture = textures_BackDoor[count];
            count++;
            yield return new WaitForFixedUpdate();
        }
        this.GetComponent<Renderer>().enabled = false;
    }
    /// <summary>
    /// Calls SetPosition to enable and pose the renderers and set TextureLength. Each pass then
    /// sets a frame for the skill IDs, advances frameCounter and waits for a time that depends on
    /// the ID. The loop stops when frameCounter reaches TextureLength - 1: with 10 textures,
    /// indexes 0 to 8 are shown; with TextureLength 0, one pass runs and the loop stops. Both
    /// renderers are hidden afterwards.
    /// </summary>
    IEnumerator OnPlayLoop(eID IneID)
    {
        isExecute_default_swing = true;
        frameCounter = 0;
        SetPosition(IneID);

        while (isExecute_default_swing)
        {

            switch (IneID)
            {
                case (eID.ATTACK_HOR_LEFT_HAND):
                    break;
                case (eID.ATTACK_HOR_RIGHT):
                    break;
                case (eID.ATTACK_SD_DASH_SKILL):
					// The dash skill shows the same frame on both renderers.
					m_LefttTransform.GetComponent<Renderer>().material.mainTexture = textures_ver[frameCounter];
					this.GetComponent<Renderer>().material.mainTexture = textures_ver[frameCounter];
                    break;
                case (eID.ATTACK_SECOND_SKILL):
                    m_LefttTransform.GetComponent<Renderer>().material.mainTexture = textures_ver[frameCounter];
                    // This ID waits twice per frame: 0.025 s here, and then until the end of the
                    // frame in the second switch.
                    yield return new WaitForSeconds(0.025f);
                    break;
            }
            frameCounter++;

            if (frameCounter >= TextureLength- 1)
            {
                isExecute_default_swing = false;
            }

            switch (IneID)
            {
                case (eID.ATTACK_HOR_LEFT_HAND):
                    yield return new WaitForSeconds(0.02f);
                    break;
                case (eID.ATTACK_HOR_RIGHT):
                    yield return new WaitForEndOfFrame();
                    break;
                case (eID.ATTACK_SD_DASH_SKILL):
                    yield return new WaitForSeconds(0.05f);
                    break;
                case (eID.ATTACK_SECOND_SKILL):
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

    /// <summary>
    /// Returns a delay in seconds for each ID: 0.18 for both horizontal attacks, 0.6 for the dash
    /// skill, 0.5 for the second skill and 0.2 otherwise.
    /// </summary>
    float GetDleayTime(eID IneID)
    {
        
        switch (IneID)
        {
            case (eID.ATTACK_HOR_LEFT_HAND):
                return 0.1f + (0.08f);
            case (eID.ATTACK_HOR_RIGHT):
                return 0.1f + (0.08f);
            case (eID.ATTACK_SD_DASH_SKILL):
                return 0.6f;
            case (eID.ATTACK_SECOND_SKILL):
                return 0.5f;
            default:
                return 0.2f;
        }
    }
    /// <summary>
    /// Prepares the renderers for OnPlayLoop by choosing which are visible, setting their pose and
    /// scale, showing frame 0 and taking TextureLength from the array that will be played. IDs not
    /// listed change nothing, so TextureLength keeps its earlier value.
    /// </summary>
    void SetPosition(eID IneID)
    {
        switch (IneID)
        {
            case (eID.ATTACK_HOR_LEFT_HAND):
                SetEnable(false,true);
                TextureLength = textures.Length;
                m_LefttTransform.localScale = new Vector3(1.42f, 1.42f, 1.0f);
                SetPositionLeft(new Vector3(0.0f, 1.2f, 0.0f), new Vector3(-75.0f, -153.0f, -80.0f));
                break;
            case (eID.ATTACK_SD_DASH_SKILL):
                this.GetComponent<Renderer>().material.mainTexture = textures_ver[0];

                TextureLength = textures_ver.Length;
                SetEnable(true,true);
                SetPositionRIght(new Vector3(0.1f, 1.2f, -0.35f), new Vector3(45.0f, 90.0f, 0.0f));
                SetPositionLeft(Vector3.zero, new Vector3(83.0f, 0.0f, 0.0f));
                // The negative Y scale flips the right quad for the dash.
                m_Transform.localScale = new Vector3(1.0f, -1.0f, 1.0f);
                m_LefttTransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                break;
            case (eID.ATTACK_SECOND_SKILL):
                m_LefttTransform.GetComponent<Renderer>().material.mainTexture = textures_ver[0];
                TextureLength = textures_ver.Length;
                SetEnable(false,true);
                SetPositionLeft(new Vector3(0.5f, 1.25f, 0.75f), new Vector3(20.0f, -90.0f, -90f));
                m_LefttTransform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
                break;


        }
    }
}
