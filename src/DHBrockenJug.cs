/*
 * A breakable jug. An object tagged "sword" entering its trigger posts a break sound and starts
 * OnBreakJug. That coroutine puts a broken-jug effect in the jug's place, turns off the jug's
 * collider, may drop coins through the inherited CreateCoin, and destroys the jug at the end of
 * the frame.
 */
using UnityEngine;
using System.Collections;
//DHBrockenJug
public class DHBrockenJug : DHOpenBoxBase
{
    /// <summary>
    /// Raises the trigger enter event.
    /// </summary>
    /// <param name="other">Other.</param>
    void OnTriggerEnter (Collider other)
    {
        if (other.tag == "sword") {
            MoveScene (true);

        }
    }
    
    /// <summary>
    /// Raises the trigger stay event.
    /// </summary>
    /// <param name="other">Other.</param>
    void OnTriggerStay (Collider other)
    {

    }
    
    /// <summary>
    /// Raises the trigger exit event.
    /// </summary>
    /// <param name="other">Other.</param>
    void OnTriggerExit (Collider other)
    {
        // Leaving calls MoveScene(false), which does nothing, because MoveScene only acts on true.
        if (other.tag == "sword") {
            MoveScene (false);

        }
    }
    public override void MoveScene (bool InbEnter)
    {
        if (InbEnter) {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SND_BROKEN_JUG);
            StartCoroutine("OnBreakJug");
        }

    }
    IEnumerator OnBreakJug ()
    {

        // Spawned at the origin, then parented next to the jug and moved onto its position.
        GameObject m_borkenjug = (GameObject)Instantiate (PNGResourceLoader.GetPrefab("FX/broken_jug"), Vector3.zero, Quaternion.identity);
        m_borkenjug.transform.parent = this.transform.parent;
        m_borkenjug.transform.position = this.transform.position;
        // Turning the collider off stops further sword hits from starting the coroutine again
        // before the jug is destroyed.
        this.transform.GetComponent<BoxCollider> ().enabled = false;
        // Random.Range with ints returns 0 to 99. Only 41 to 99 pass, so coins drop on about 59 of
        // 100 breaks.
        int rnd = Random.Range (0, 100);
        if (rnd > 40)
        {
            CreateCoin ();
        }
  
        m_borkenjug.SetActive (true);

        yield return new WaitForEndOfFrame ();
        Destroy (this.transform.gameObject);
    }



    void OnDrawGizmos ()
    {
        DrawArrow.ForDebug (transform.position, transform.forward, Color.green, 0.25f, 20f);
    }
}
