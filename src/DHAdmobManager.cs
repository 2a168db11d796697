/*
 * Title-screen behaviour that blinks a "press" label in the player's language and, on the first
 * "OnTouch" event, heads for the lobby. It stores "DHLobby" in DHGlobal.m_LoadingSceneName, keeps
 * the old value as the previous name, and adds the short loader scene additively over this screen.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Description  :   전면 광고
/// </summary>

public class DHAdmobManager : MonoBehaviour {

    public UILabel m_uiPresstxt;
    public string[] m_press;

    bool isshown = false;
    float fAlpha = 0;
    bool bOrder = false;
    float ft = 0;
    /// <summary>
    /// Guards against a second touch queuing another loader scene.
    /// </summary>
    bool m_bLoading = false;

    void OnEnable()
    {

    }

    private void Start()
    {
        // ENGLISH and RUSIAN share the first string; every other language uses the second.
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.ENGLISH || SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN)
            m_uiPresstxt.text = m_press[0];//enterPress...
        else
            m_uiPresstxt.text = m_press[1];//엔터를 눌러주세요....
        LVEventListener.AddListener("OnTouch", this);
    }

    void ShowInterstitial()
    {

    }

    void OnDestroy()
    {
        LVEventListener.RemoveListener("OnTouch", this);
    }

    void OnTouch()
    {
        // The first touch starts the load; later touches are ignored.
        if (m_bLoading)
            return;
        m_bLoading = true;
        MoveDirectScene("DHLobby");
    }

    void MoveDirectScene(string SceneName)
    {
        // 전 SceneName을 저장
        DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
        DHGlobal.m_LoadingSceneName = SceneName;

        // Additive mode keeps this scene loaded under the loader.
        UnityEngine.SceneManagement.SceneManager.LoadScene("DHShortLoaderScene", UnityEngine.SceneManagement.LoadSceneMode.Additive);
    }
    
    void Update()
    {
        if (!isshown)
            ShowInterstitial();
        Fade(m_uiPresstxt);
    }

    /// <summary>
    /// ft advances by twice the frame time, so alpha rises 0 to 1 in 0.5 s and falls back in 0.5 s,
    /// a one-second blink; the label shows the value computed on the previous frame.
    /// </summary>
    void Fade(UILabel m_InSprite)
    {
        m_InSprite.alpha = fAlpha;
        if (bOrder == true)
        {
            fAlpha = Mathf.Lerp(1, 0, ft += Time.deltaTime * 2f);
            if (ft >= 1)
            {
                ft = 0;
                bOrder = false;
            }
        }
        else
        {
            fAlpha = Mathf.Lerp(0f, 1, ft += Time.deltaTime * 2f);
            if (ft >= 1)
            {
                ft = 0;
                bOrder = true;
            }
        }
    }
} // End of Class
