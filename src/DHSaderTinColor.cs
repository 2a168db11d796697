/*
 * Handles a hazard that fades its shader's tint and core strength from 5 to 0 after each enable.
 * On its first contact with an object tagged "Player", it applies the stored damage, triggers the
 * player hit reaction and sound, spawns a fire-hit effect and destroys itself. SetDemage must
 * supply the damage and both transforms first, because the hit path reads them.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHSaderTinColor : MonoBehaviour 
{
    public bool m_bLongTime;
    
	protected float WeaponeDemage;
	protected Transform m_EnemyTran,m_trans;
	public string ShaderColorName = "_Color";
	private Material mat;
	/// <summary>
	/// Set on the first hit, so later trigger callbacks before destruction do nothing.
	/// </summary>
	private bool m_bExplore;
	void Start () 
	{
		m_bExplore = false;
	}


	void OnEnable () 
	{
		// Reading Renderer.material gives this renderer its own material instance, so the fade
		// changes only this object.
		mat = GetComponent<Renderer>().material; 
		StartCoroutine("OnColorChange");
	}
	
	private	IEnumerator OnColorChange()
    {
        // In both modes the lerp parameter reaches 1 just as the window closes (2 s × 0.5 = 1 and
        // 10 s × 0.1 = 1), so the strength ends at 0.
        float fTime = Time.time + 2f;
        float nSpeed = 0.5f;
        if (m_bLongTime)
        {
            fTime = Time.time + 10f;
            nSpeed = 0.1f;
        }
        else 
        {
            nSpeed = 0.5f;
             
        }
        float fLert = 0f, fT = 0f;

        while (fTime - Time.time > 0f)
        {
            fLert = Mathf.Lerp(5.0f, 0.0f, fT += Time.deltaTime * nSpeed);
            mat.SetFloat("_TintStrength", fLert); mat.SetFloat("_CoreStrength", fLert);
            yield return new WaitForEndOfFrame();
        }
    }

    void OnTriggerEnter(Collider other) 
    {    
        if(other.tag == "Player" && !m_bExplore)
        {                     
            OnCheckTriger(other);
        }   
    }

    void OnTriggerStay(Collider other) 
    {
        if(other.tag == "Player" && !m_bExplore)
        {
            OnCheckTriger(other);
        }
    }
    public void SetDemage(float InFromMainDemage,Transform InEnmey,Transform Intrans)
    {
		WeaponeDemage = InFromMainDemage;
		m_EnemyTran = InEnmey;
		m_trans = Intrans;
    }
	protected void OnTriggerExit(Collider other) 
    {
    }
    void OnCheckTriger(Collider hit = null)
    {   
	        // The triggers already require an exact "Player" tag, so this Contains test passes for
	        // every call they make.
	        if (hit.gameObject.tag.Contains("Player"))
	        {
	            m_bExplore = true;

				DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(gameObject,eID.PLAYER_HITED_BY_ENEMY);
				DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null,eID.SND_ARROW_BEHIT);
                // Damage goes only to the first matching component: pet first, then player, then
                // AI player. The hit message and sound above run in every case.
                if (hit.gameObject.GetComponent<PetAIBase>() != null)
                {
                    DHNotificationCenter.instance.PostNotification("OnPetHited", (int)WeaponeDemage);
                }
                else if(hit.gameObject.GetComponent<DHPlayerManager>() != null)
                {

                    hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(
                        m_EnemyTran,
                        WeaponeDemage);
                }
                else if(hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
                {
                    hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(WeaponeDemage, false);
                }
   
				// The fire effect spawns 0.75 above m_trans rather than above the hit object, and
				// is parented beside this object before this object is destroyed.
				GameObject objFire = (GameObject)Instantiate(
					                             DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT),
					                             m_trans.position + new Vector3(0,0.75f,0),
					                             Quaternion.identity);
				objFire.SetActive(true);
				objFire.transform.parent = gameObject.transform.parent;
				Destroy(gameObject);

				
	            
	        }         
    }
}
