/*
 * Fades the _TintColor alpha of the assigned material from 1 to 0 over about ten seconds after
 * Start, keeping RGB at mid-grey.
 */
using UnityEngine;
using System.Collections;

public class DHBloodAlpha : MonoBehaviour
{
    public Material m_material;

    // Use this for initialization
    void Start()
    {
        StartCoroutine("OnAlphaDelay");
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator OnAlphaDelay()
    {
        float fTime = Time.time + 10f;
        float ft = 0.0f;

        while ((Time.time - fTime) < 0f)
        {
            // ft grows 0.1 per second, so alpha reaches 0 at about 10 s, when the loop also ends;
            // e.g. after 5 s ft is 0.5 and alpha 0.5.
            ft += Time.deltaTime * 0.1f;
            float fAlpha = Mathf.Lerp(1f, 0f, ft);
            m_material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, fAlpha));

            yield return new WaitForEndOfFrame();
        }
    }
}
