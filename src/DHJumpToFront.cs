/*
 * A thrown enemy that lands and hatches a spider. StartThrow runs a coroutine that first slides
 * forward for 1.2 seconds with decaying speed, facing the given transform. It then moves for 2
 * seconds toward where that transform was at the start of this second phase. Finally it spawns
 * m_objSpider at its own position, registers it in SpiderEnemyList and destroys itself.
 */
using UnityEngine;
using System.Collections;

using System;

public class DHJumpToFront : MonoBehaviour {

	public GameObject m_objSpider;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
    }

    void OnEnable()
    {
    }

    public void StartThrow(Transform TrnBoss)
    {
        StartCoroutine("OnThrow", TrnBoss);
    }

    IEnumerator OnThrow(Transform InPlayer)
    {
		Transform m_trans = transform;
		Vector3 dir = m_trans.forward;
		// The forward direction is scaled to a random length of 2.5 to 3.5, so the starting
		// velocity is 15 to 21 units per second.
		dir = dir.normalized*UnityEngine.Random.Range(2.5f, 3.5f);
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		float fTime = Time.time + 1.2f;
		float fSpeed = 6;
		float ft = 0;
		
		while(fTime - Time.time > 0)
		{
			// ft stays 0, so each step moves fSpeed toward 0 by a fraction of deltaTime * 0.8. A
			// delta of 0.02 takes 1.6% off per step.
			fSpeed = Mathf.Lerp(fSpeed, 0, ft + Time.deltaTime * 0.8f);

			GetComponent<Rigidbody>().velocity = dir * fSpeed;
			if (GetComponent<Animation>().IsPlaying("walk"))
                GetComponent<Animation>().Play("walk");

			m_trans.LookAt(InPlayer);
			yield return new WaitForFixedUpdate();
		}

		fTime = Time.time + 2;
		dir = InPlayer.position - m_trans.position;
		dir = dir.normalized;
		while(fTime - Time.time > 0)
		{
			// The speed scales with the delta time: a delta of 0.02 gives 150 * 0.02 = 3 units per
			// second.
			GetComponent<Rigidbody>().velocity = dir * 150 * Time.deltaTime;
			yield return new WaitForFixedUpdate();
		}

		 // 스파이더 생성.

        GameObject objSpider = (GameObject)Instantiate(m_objSpider, Vector3.zero, Quaternion.identity);
		// Parenting to this object and zeroing the local position puts the spider exactly here.
		// Moving it under this object's parent then keeps that position after this object is
		// destroyed.
		objSpider.transform.parent = transform;
		objSpider.transform.localPosition = Vector3.zero;
		objSpider.transform.parent = transform.parent;
		objSpider.SetActive(true);
		
		if(SingltonBase<DHGlobal>.Instance.SpiderEnemyList != null)
			SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Add(objSpider);
		yield return new WaitForEndOfFrame();
		Destroy(this.gameObject);
    }
}
