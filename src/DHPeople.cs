/*
 * Turns a character every frame to face the object tagged Player and plays "salute" while that
 * object is within 2 units, "idle" otherwise. All work runs in one coroutine started from Start,
 * which waits 0.5 s, retries the tag lookup every frame until a Player exists, and reuses that
 * Transform afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHPeople : MonoBehaviour
{
    Transform Target=null;
    Transform myTransform;
	void Start ()
    {
        StopCoroutine("OnPeople");
        StartCoroutine("OnPeople");
	}
	void Update ()
    {
        
	}
    IEnumerator OnPeople()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject Player = null;
        myTransform = transform;
        while (true)
        {
            // A destroyed Player compares equal to null in Unity, so the lookup runs again.
            if (Player == null)
            {
                Player = GameObject.FindGameObjectWithTag("Player");
                if (Player == null)
                {
                    yield return new WaitForEndOfFrame();
                    continue;
                }
                Target = Player.transform;
            }
           
            float distance = Vector3.Distance(Target.position, myTransform.position);
            // The look point keeps this object's own height, so LookAt only turns it around the
            // vertical axis.
            Vector3 Pos = new Vector3(Target.transform.position.x,transform.position.y,Target.transform.position.z);
            if (distance < 2.0f)
            {
                // Playing only when the clip is not already running keeps it from restarting every
                // frame.
                if (GetComponent<Animation>().IsPlaying("salute") == false)
                {
                    GetComponent<Animation>().Play("salute", PlayMode.StopAll);
                }
            }
            else
            {
                if (GetComponent<Animation>().IsPlaying("idle") == false)
                {
                    GetComponent<Animation>().Play("idle",PlayMode.StopAll);
                }
            }
            myTransform.LookAt(Pos);
            yield return new WaitForEndOfFrame();
        }
    }   
}
