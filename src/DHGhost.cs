/*
 * A ghost that wanders for half a second, then homes in on the player. The OnGhostStart coroutine
 * calls OnGhost during the wander window and OnMagnet afterwards. Touching the object tagged
 * Player posts OnEnemyGhost with 1 and destroys the ghost.
 */
using UnityEngine;
using System.Collections;
using System;
using DungeonDLL;

public class DHGhost : MonoBehaviour {

	public Vector3 			Target = new Vector3();
	public Vector3 			DirectionRandomMax;
	public Vector3 			DirectionRandomMin;
	
	private Transform		m_Transform;

	/// <summary>
	/// With fRedirection at 0.5, the first random target is chosen only once Time.time reaches 1.5.
	/// Until then Target is the origin.
	/// </summary>
	private float			fTimeTemp = 1.0f;
	public	float			fRedirection = 0.5f;

	private Transform		m_TargetTransform;
	public float			fSpeed = 1.0f;
	private float 			t;

	protected DHPoolBase			m_DHDungeonPoolManager; //아이템 제거 매니져

	// Use this for initialization
	void Start () {
		
		m_Transform = transform;
		
		if(m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		m_TargetTransform = GameObject.FindGameObjectWithTag("Player").transform;
		StartCoroutine("OnGhostStart");
	}

	void Update () {

	}

	void OnGhost()
	{
		if(Time.time >= fTimeTemp + fRedirection)
		{
			// Picks a new world-space point inside the box set by DirectionRandomMin and
			// DirectionRandomMax.
			Target = new Vector3(UnityEngine.Random.Range(DirectionRandomMin.x, DirectionRandomMax.x), UnityEngine.Random.Range(DirectionRandomMin.y, DirectionRandomMax.y), UnityEngine.Random.Range(DirectionRandomMin.z, DirectionRandomMax.z));
			fTimeTemp = Time.time;
		}

		Quaternion rotation = Quaternion.LookRotation(Target - m_Transform.position);
		// The turn blends 10 * deltaTime of the way to the target rotation, capped at 1. At 60 fps
		// that is about 0.17 per frame.
		float strength = Mathf.Min(10 * Time.deltaTime, 1);
		m_Transform.rotation = Quaternion.Lerp(transform.rotation, rotation, strength);
		m_Transform.position += transform.forward * fSpeed * Time.deltaTime;
	}

	void OnMagnet()
	{
		t += Time.deltaTime;
		// MoveTowards never passes the player's position and moves at most fSpeed units per
		// second.
		m_Transform.position = Vector3.MoveTowards(m_Transform.position, m_TargetTransform.position, fSpeed * Time.deltaTime);
	}

	IEnumerator  OnGhostStart()
	{
		yield return new WaitForEndOfFrame();
		// The half-second wander window starts after the first end-of-frame wait.
		float  fTime = Time.time + 0.5f;

		while(true)
		{
			if(fTime - Time.time > 0)
			{
				OnGhost();
			}
			else
			{
				OnMagnet();
			}

			yield return new WaitForEndOfFrame();
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
			FindPlayer();
	}

	void FindPlayer()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEnemyGhost", 1);
		Destroy(this.gameObject);
	}

}
