/*
 * Breaks a barrel when a collider tagged "sword" enters its trigger. A sound notification is
 * posted, a broken-barrel effect takes its place at the same position, a coin may drop, and the
 * barrel object is then destroyed.
 */
using DungeonDLL;
using System.Collections;
using UnityEngine;

public class DHBrockenBarrel : DHOpenBoxBase
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "sword")
		{
			MoveScene(true);
		}
	}

	private void OnTriggerStay(Collider other)
	{
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "sword")
		{
			MoveScene(false);
		}
	}

	public override void MoveScene(bool InbEnter)
	{
		// Leaving the trigger calls this with false, which does nothing, so only an entering sword
		// has an effect.
		if (InbEnter)
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SND_BROKEN_BOX);
			StartCoroutine("OnBreakBarrel");
		}
	}

	private IEnumerator OnBreakBarrel()
	{
		GameObject m_borkenjug = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/broken_barrel"), Vector3.zero, Quaternion.identity);
		m_borkenjug.transform.parent = base.transform.parent;
		m_borkenjug.transform.position = base.transform.position;
		// Disabling the collider stops further sword hits from starting the break again.
		base.transform.GetComponent<BoxCollider>().enabled = false;
		m_borkenjug.SetActive(value: true);
		yield return new WaitForEndOfFrame();
		// Random.Range with int arguments excludes 100, so rnd runs from 0 to 99. Values 41 to 99
		// drop a coin, which is 59 chances in 100.
		int rnd = Random.Range(0, 100);
		if (rnd > 40)
		{
			CreateCoin();
		}
		Object.Destroy(base.transform.gameObject);
	}

	private void OnDrawGizmos()
	{
		DrawArrow.ForDebug(base.transform.position, base.transform.forward, Color.green, 0.25f, 20f);
	}
}
