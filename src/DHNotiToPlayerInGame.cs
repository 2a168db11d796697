/*
 * Shows a message on an NGUI label together with a title line and a background. It fades all three
 * in, holds them, fades them out and then hides the GameObject. OnMessageToPlayer starts the
 * IEMessageToPlayer coroutine, which drives the alpha through the fAlpha and ft fields it shares
 * with Fade.
 */
using UnityEngine;
using System.Collections;

public class DHNotiToPlayerInGame : MonoBehaviour {

    private float fAlpha;

    private float ft;

    private bool bOrder = false;

    public UILabel m_uiMessage;

    public UISprite m_TitleLine;

    public UISprite m_BG;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnMessageToPlayer(string msg)
    {
        StartCoroutine("IEMessageToPlayer", msg);
    }

    IEnumerator IEMessageToPlayer(string msg)
    {
        // Each fade runs for 0.5 s of game time; ft grows by twice deltaTime per frame, so it also
        // reaches 1 after about 0.5 s.
        float fTime = Time.time + 0.5f;
        fAlpha = 0;
        m_uiMessage.text = msg;
        ft = 0;
        while (fTime - Time.time > 0)
        {
            // Each frame draws with the alpha computed on the previous frame, so the first frame
            // draws at alpha 0.
            m_TitleLine.color = new Color(1, 1, 1, fAlpha);
            m_uiMessage.color = new Color(1, 0.35f, 0, fAlpha);
            m_BG.color = new Color(1, 1, 1, fAlpha);
            fAlpha = Mathf.Lerp(0, 1, ft += Time.deltaTime * 2);
            if (ft >= 1.0f)
            {
                ft = 0;
                bOrder = true;
            }
            yield return new WaitForEndOfFrame();
        }

        // Holds the fully shown message for one second before the fade-out.
        yield return new WaitForSeconds(1);
        fTime = Time.time + 0.5f;
        fAlpha = 1;
        ft = 0;

        while (fTime - Time.time > 0)
        {
            m_uiMessage.color = new Color(1, 0.35f, 0, fAlpha);
            m_TitleLine.color = new Color(1, 1, 1, fAlpha);
            m_BG.color = new Color(1, 1, 1, fAlpha);
            fAlpha = Mathf.Lerp(1, 0, ft += Time.deltaTime * 2);
            if (ft >= 1.0f)
            {
                ft = 0;
                bOrder = true;
            }
            yield return new WaitForEndOfFrame();
        }

        // Deactivating hides the popup, and the GameObject must be active again before the next
        // call can start a coroutine.
        gameObject.SetActive(false);
    }

    protected void Fade(UILabel m_uiLabel)
    {
        m_uiLabel.alpha = fAlpha;
        ft = 0;
        if (bOrder)
        {
            fAlpha = Mathf.Lerp(1, 0, ft += Time.deltaTime * 2);
            if (ft >= 1.0f)
            {
                ft = 0;
                bOrder = false;
            }
        }
        else
        {
            fAlpha = Mathf.Lerp(0, 1, ft += Time.deltaTime * 2);
            if (ft >= 1.0f)
            {
                ft = 0;
                bOrder = true;
            }
        }
    }
}
