/*
 * Gives the object a Rigidbody when its local height exceeds 1, waits 2.5 seconds, then sinks it
 * along world Y for five seconds with a growing step.
 */
using UnityEngine;
using System.Collections;

public class DHBone_Down : MonoBehaviour
{
    Transform m_transform;
    private float Pos_x;
    private float Pos_z;
    private float Pos_y;

    // Use this for initialization
    void Start()
    {
        m_transform = transform;
        StartCoroutine("OnAlphaDelay");
    }

    IEnumerator OnAlphaDelay()
    {
        if (m_transform.localPosition.y > 1f)
        {
            gameObject.AddComponent<Rigidbody>();
        }

        yield return new WaitForSeconds(2.5f);

        float fTime = Time.time + 5f;
        float ft = 0.0f;
        // X and Z are captured once after the wait, so the sink pins the object to that column
        // each frame.
        Pos_x = m_transform.position.x;
        Pos_z = m_transform.position.z;
        Pos_y = m_transform.position.y;

        while ((Time.time - fTime) < 0f)
        {
            // The step is ft × 0.25 per frame with ft growing 0.05 per second, so at 60 fps it
            // reaches about 0.0625 per frame after 5 s.
            ft += Time.deltaTime * 0.05f;
            Pos_y -= (ft * 0.25f);
            m_transform.position = new Vector3(Pos_x, Pos_y, Pos_z);

            yield return new WaitForEndOfFrame();
        }
    }
}
