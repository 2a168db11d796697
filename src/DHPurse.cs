/*
 * Runs a dropped item pickup in the dungeon. On Start it registers for the "OnPurseState"
 * notification, hooks up the sound manager, records the current item level and starts a timed
 * coroutine. If the player touches it while it is still waiting, OnStoreItem shows the pickup
 * effect, plays the sound, notifies the UI manager, adds the item to the player and destroys the
 * object. If no one touches it before the timer ends, it grows briefly and is replaced by a
 * DHPurseGhost carrying the same part. The two flags m_bWaiting and bDestory let only one of these
 * paths take effect.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPurse : MonoBehaviour
{
    public delegate void eIDDelegate(GameObject go, eID IneID);

    /// <summary>
    /// True until the item is either picked up or turned into a ghost; both paths check it first
    /// and then clear it.
    /// </summary>
    public bool m_bWaiting;
    
	public eParts  m_eParts;
	public int 	   m_iItemLevel;
    public GameObject m_Item;
    public GameObject m_FX_Item;
    public eIDDelegate OnEventSound;
    private Transform m_Transform;
    private float fPurseinLife;
    /// <summary>
    /// Set before the object destroys itself, so a running scale loop stops and the pickup path
    /// refuses a second run.
    /// </summary>
    private bool bDestory;
    protected DHPoolBase m_DHDungeonPoolManager;
    private bool isStart;
    private float fRotate;

    public Vector3 m_vec;
	void Start () 
	{
     

	    m_Transform = transform;
        m_bWaiting = true;
        m_Item.SetActive(true);
        m_FX_Item.SetActive(false);

        DHNotificationCenter.instance.AddObserver(this, OnPurseState, "OnPurseState");
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		// Level captured at spawn; OnStoreItem fetches it again if it is still 0.
		m_iItemLevel =  DHUtilityItem.GetCurrentItemLevel();
        
            // While auto attack is running, the purse waits 0.5 s instead of 1.25 s and grows to
            // scale 1.45 instead of 1.35 before becoming a ghost.
            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
            {
                StartCoroutine("OnRotatePurse_SpeedUp");
                
            }
            else
            {
                StartCoroutine("OnRotatePurse");
            }
        
    }
    
    IEnumerator OnRotatePurse_SpeedUp() 
    {
        
        yield return new WaitForSeconds(0.5f);
        if(m_bWaiting)
        {
            float fscale = 1f;
            float fTime = Time.time + 0.5f;
            float ft = 0f;
            while(!bDestory && fTime - Time.time > 0f )
            {
                m_Transform.localScale = new Vector3(fscale,fscale,fscale);
                // ft rises by twice the frame time, so the lerp reaches full scale after about 0.5
                // s, which matches the loop's 0.5 s window. The scale applied each frame is the
                // value computed on the previous pass.
                fscale = Mathf.Lerp(1.0f, 1.45f,ft += Time.deltaTime * 2f);
                yield return new WaitForEndOfFrame();
            }
            if (bDestory) yield break;
            m_bWaiting = false;
            // The ghost spawns half a unit higher under the same parent and inherits m_eParts, so
            // the part type carries over to it.
            GameObject objGhost = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.OBJ_PURSE_GHOST),
                            m_Transform.position + new Vector3(0,0.5f,0),
                            Quaternion.identity);
            objGhost.transform.parent = m_Transform.parent;
            objGhost.SetActive(true);
            objGhost.GetComponent<DHPurseGhost>().m_eParts = m_eParts;
            bDestory = true;
            Destroy(gameObject);
        }
    }
    IEnumerator OnRotatePurse() 
    {

        yield return new WaitForSeconds(1.25f);
        if(m_bWaiting)
        {
            float fscale = 1f;
            float fTime = Time.time + 0.5f;
            float ft = 0f;
            while(!bDestory && fTime - Time.time > 0f )
            {
                m_Transform.localScale = new Vector3(fscale,fscale,fscale);
                fscale = Mathf.Lerp(1.0f, 1.35f,ft += Time.deltaTime * 2f);
                yield return new WaitForEndOfFrame();
            }
            // A pickup during the grow animation sets bDestory, which ends this coroutine before
            // any ghost is created.
            if (bDestory) yield break;
            m_bWaiting = false;
            GameObject objGhost = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.OBJ_PURSE_GHOST),
                            m_Transform.position + new Vector3(0,0.5f,0),
                            Quaternion.identity);
            objGhost.transform.parent = m_Transform.parent;
            objGhost.SetActive(true);
            objGhost.GetComponent<DHPurseGhost>().m_eParts = m_eParts;
            bDestory = true;
            Destroy(gameObject);
        }
    }

   
   /// <summary>
   /// Undoes both registrations made in Start, so the sound manager and the notification center no
   /// longer reference this object.
   /// </summary>
   void OnDestroy()
   {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHNotificationCenter.instance.RemoveObserver(this, "OnPurseState");
   }
	void Update()
    {

        if(isStart)
        {
            m_Transform.localRotation = Quaternion.Euler(new Vector3(0,fRotate,0));
            fRotate += 15f;
            if((fRotate += 1f) > 360f)
            {
                fRotate = 0;
            }

            if(fPurseinLife - Time.time < 0)
            {
                bDestory = true;
                Destroy(gameObject);
            }
        }
    }
    
    void OnPurseState(object obj) 
    {
        // The notification payload is unboxed as an int and read as an eID; only DESTORY_PURSE
        // destroys the object.
        eID num = (eID)(int)obj;
        if(num == eID.DESTORY_PURSE)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator OnStoreItem()
    {
        // OnTriggerStay restarts this every physics step while the player overlaps. Only the first
        // call passes, because it clears m_bWaiting and sets bDestory.
        if(m_bWaiting && !bDestory)
        {
            gameObject.tag = "Untagged";
            m_bWaiting = false;
            m_Item.SetActive(false);
            m_FX_Item.SetActive(true);

            OnEventSound(gameObject,eID.GET_ITEM_INGAME);
		    DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",eID.GET_ITEM_INGAME);


			// 0 means no level was captured at spawn, so the current level is fetched now.
			if(m_iItemLevel == 0)
			{
				m_iItemLevel = DHUtilityItem.GetCurrentItemLevel();
			}

			DHUtilityItem.TempAddItemToPlayer(m_eParts, m_iItemLevel);
            bDestory = true;
            // Keeps the effect visible for one frame, then hides it and destroys the object.
            yield return new WaitForEndOfFrame();
		    m_FX_Item.SetActive(false);
            Destroy(gameObject);
        }
    }

    // 아이템이 떨어질 때 오브젝트가 점프를 합니다 --------------------
	IEnumerator OnJumpItem()
    {
        // Moves opposite to m_vec at 0.8 of its length per second for 0.8 s, a total of about 0.64
        // times m_vec. The 0.8 s wait afterwards only delays the end of the coroutine.
        float fTime = Time.time + 0.8f;
        while(Time.time - fTime < 0f )
        {
            transform.position += -m_vec * Time.deltaTime * 0.8f;
            yield return new WaitForEndOfFrame();
        }

        
		yield return new WaitForSeconds(0.8f);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            StartCoroutine("OnStoreItem");
        }
    }
    void OnTriggerStay(Collider col)
    {
        if (col.tag == "Player")
        {
            StartCoroutine("OnStoreItem");
        }
    }
	void OnTriggerExit(Collider other) 
    {
    }

    public void SetForward(Vector3 InVec) 
    {
        m_vec = new Vector3(InVec.x,InVec.y,InVec.z);
        StartCoroutine("OnJumpItem");
    }


}
