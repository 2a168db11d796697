/*
 * Drops an effect onto a ground point and then switches it to its explosion. SetDemage stores the
 * damage and both transforms and starts IeStartAttack, which runs a one-second descent, swaps the
 * core for a kinematic, gravity-free explosion, and passes the same values to the ground object's
 * DHSaderTinColor.
 */
using UnityEngine;
using System.Collections;

public class DHFX_ShotExplpre : MonoBehaviour 
{
    public GameObject m_Core;
    public GameObject m_Explore;
    public GameObject m_Ground;

    Transform m_transform;
    private float fDemage;
    private Transform m_CloseTran;
    private Transform m_EnemyTran;
	// Use this for initialization  
	void Start () 
    { 
        m_transform = transform;
        m_Core.SetActive(true);
        m_Explore.SetActive(false); 
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
	
    IEnumerator IeStartAttack()
    {
        float fTime = Time.time + 1f;
        float fEnemyHight = m_EnemyTran.position.y;
        float fHieght = m_EnemyTran.position.y + 10f ;
        float tf= 0.0f;

        m_Core.SetActive(true);
        m_Explore.SetActive(false); 


        // Sampled once, so the drop lands where m_CloseTran was when the attack began.
        Vector3 vecPlayer = m_CloseTran.position;

        

        while ((fTime - Time.time) > 0)
        {
            // The height offset starts at the enemy's height plus 10 and ends at 0.5; e.g. with
            // the enemy at y = 2 it goes from 12 to 0.5 as tf reaches 1 after about a second.
            fHieght = Mathf.Lerp(fEnemyHight + 10f, 0.5f, tf += Time.deltaTime);
            m_transform.position = vecPlayer + new Vector3(0f, fHieght, 0f);
            yield return new WaitForEndOfFrame();
        }

        m_Core.SetActive(false);
        m_Explore.SetActive(true);

        m_Explore.AddComponent<Rigidbody>().isKinematic = true;
        m_Explore.GetComponent<Rigidbody>().useGravity = false;

        m_transform.localRotation = Quaternion.identity;

        m_Ground.GetComponent<DHSaderTinColor>().SetDemage(fDemage,m_EnemyTran,m_CloseTran);
    }

   /// <summary>
   /// Both transforms are read as soon as the coroutine starts, so they must be set here first.
   /// </summary>
   public void SetDemage(float InFromMainDemage,Transform InEnmey,Transform Intrans)
   {
       fDemage = InFromMainDemage;
       m_EnemyTran = InEnmey;
       m_CloseTran = Intrans;
       StartCoroutine("IeStartAttack");
   }

   protected void OnTriggerEnter(Collider other)
   {

   }

   protected void OnTriggerStay(Collider other)
   {

   }

   protected void OnTriggerExit(Collider other)
   {

   }
	
}
