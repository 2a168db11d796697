using UnityEngine;
using DungeonDLL;

/// <summary>
/// Base for boxes and jugs that drop coins. Start resolves the dungeon pool manager and then calls
/// the OnStart hook. Subclasses override MoveScene to react to triggers and call CreateCoin.
/// CreateCoin drops several pooled coins while auto-attack is on, and a single coin animation
/// otherwise.
/// </summary>
public class DHOpenBoxBase : MonoBehaviour
{
	protected DHPoolBase m_DHDungeonPoolManager;
	// Use this for initialization
	void Start () {
		// A value set before Start is kept; otherwise the manager comes from
		// DHUIScene.DungeonManager.
		if (m_DHDungeonPoolManager == null) {
	   		m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		// Runs after the pool manager is set, so an override can already use it.
		OnStart();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	protected virtual void OnStart()
	{

	}
	public virtual void MoveScene (bool InbEnter)
	{
		
	}
	protected virtual void CreateCoin ()
	{
		if (DHGlobal.Instance.g_bAUTO_ATTACK_WORKING) {
						// Integer Random.Range excludes the upper bound, so 1 to 4 coins drop.
						int rndBox = Random.Range (1, 5);
						for (int i = 0; i < rndBox; i++) {
								GameObject obj = (GameObject)Instantiate ((Object)m_DHDungeonPoolManager.GetObjectList (eID.OBJ_COIN), this.transform.position + new Vector3 (0f, 0.5f, 0f), Quaternion.identity);
								obj.transform.parent = this.transform.parent;
								obj.SetActive (true);
								obj.GetComponent<DHCoin> ().SetCoinCount (1);

						}
				} else {
				// One effect is made at the origin, then moved onto the box at half scale, facing
				// the box's forward.
				GameObject obj = (GameObject)Instantiate (PNGResourceLoader.GetPrefab ("FX/CoinAnim"), Vector3.zero, Quaternion.identity);
				obj.SetActive (true);
				obj.transform.parent = this.transform.parent;
				obj.transform.position = this.transform.position;
				obj.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				obj.transform.forward = this.transform.forward;
		} 
	}
}
