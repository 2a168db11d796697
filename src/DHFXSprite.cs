/*
 * Shows an equipment sprite from a given atlas as a spinning pop-in. OnFXStart sets the sprite at
 * scale 10, then a coroutine shrinks it toward 1 while rotating, and deactivates the object after
 * about one second.
 */
using UnityEngine;
using System.Collections;

public class DHFXSprite : MonoBehaviour
{
    public UISprite m_sprEquip;
    private float fMax = 10f;
    private float fMin = 1f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnFXStart(string InEquipName, UIAtlas uiatlas)
    {
        gameObject.transform.localScale = new Vector3(fMax, fMax, 1);
        m_sprEquip.atlas = uiatlas;
        m_sprEquip.spriteName = InEquipName;
        StartCoroutine("OnFXWorking");
    }

    IEnumerator OnFXWorking()
    {
        yield return new WaitForEndOfFrame();
        float fTime = Time.time + 1f;
        float t = 0.0f;

        while ((fTime - Time.time) > 0)
        {
            // t advances by frame time, so the scale reaches fMin at roughly the moment the
            // one-second loop ends; the 5-degree turn is per frame, so spin speed follows frame
            // rate.
            float fScale = Mathf.Lerp(fMax, fMin, t += Time.deltaTime);
            gameObject.transform.localScale = new Vector3(fScale, fScale, 1);
            gameObject.transform.Rotate(0, 0, 5);
            yield return new WaitForEndOfFrame();
        }

        gameObject.SetActive(false);
    }

}
