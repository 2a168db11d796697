/*
 * Loading screen that spins two images, blinks a text sprite and then loads the scene named in
 * DHGlobal.m_LoadingSceneName. Start restores the time scale and starts OnLoadAds, which waits up
 * to four seconds. It then chooses between that scene and "FraudScene" based on the "black_list"
 * preference. While the asynchronous load runs, DHGlobal.g_bSceneLoading is held true, and the
 * disable and destroy handlers set it back to false.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;


/// <summary>
/// Description  :   로딩 광고 띄워주는 children..
/// </summary>

public class DHAdsLoaderscene : MonoBehaviour {

    public GameObject m_sprBGLoading;           // 로딩 이미지
    public GameObject m_sprLoagding;            // 로딩 회전이미지
    AsyncOperation loader;
    public UISprite m_LoadingText;
    private float fLoadingCircle;
    private float ft;
    private float fAlpha;
    private bool bOrder;
    private bool isShown = false;
    // Use this for initialization
    void Start ()
    {
        fLoadingCircle = 0;
        OnInitialize();
        DHGlobal.g_bSceneLoading = false;
        StartCoroutine("OnLoadAds");
    }

    IEnumerator OnLoadAds()
    {
        // The loop polls once per frame and ends once four seconds pass or isShown becomes true.
        float fTime=Time.time + 4f;
        while (fTime - Time.time> 0 && !isShown)
        {
            if (!isShown)
                ShowInterstitial();       
            yield return new WaitForEndOfFrame();
        }

        // A true "black_list" preference sends the player to "FraudScene" instead of the requested
        // scene.
        if (!TPlayerPrefs.GetBool("black_list", false))
            StartCoroutine(LoadScene(DHGlobal.m_LoadingSceneName));
        else
            UnityEngine.SceneManagement.SceneManager.LoadScene("FraudScene");
    }

    void ShowInterstitial()
    {

    }

    /// <summary>
    /// LoadSceneAsync in its default single mode unloads this scene, so this object can go before
    /// LoadScene reaches its last lines; these handlers make sure the flag still ends false.
    /// </summary>
    void OnDisable()
    {
        Debug.Log("===========OnDisable================");
        DHGlobal.g_bSceneLoading = false;
    }
    void OnDestroy()
    {
        Debug.Log("===========OnDestory================");
        DHGlobal.g_bSceneLoading = false;
    }

    void OnInitialize()
    {
        // A paused or slowed time scale left from the previous scene would slow the spinner and
        // fade and stall the WaitForSeconds polling, so it is forced back to 1.
        if (Time.timeScale < 1.0f)
        {
            Debug.LogWarning("TimeScale Zero");
            Time.timeScale = 1.0f;
        }
    }
    
    IEnumerator LoadScene(string sceneName)
    {
        DHGlobal.g_bSceneLoading = true;

        loader = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);

        while (!loader.isDone)
        {
            DHGlobal.g_bSceneLoading = true;
            // Polls progress every 0.1 seconds of scaled time.
            yield return new WaitForSeconds(0.1f);
        }

        DHGlobal.g_bSceneLoading = false;
        yield return null;
    }

    void LateUpdate()
    {
        // Turns 450 degrees per second; once the angle drops below 0 it wraps to 360. The
        // background turns the opposite way at 0.8 times the speed, 360 degrees per second.
        fLoadingCircle -= 450 * Time.deltaTime;
        m_sprLoagding.transform.rotation = Quaternion.Euler(0, 0, fLoadingCircle);
        m_sprBGLoading.transform.rotation = Quaternion.Euler(0, 0, -fLoadingCircle * 0.8f);
        if (fLoadingCircle <0)
        {             
            fLoadingCircle = 360;
        }
        Fade();
    }

    void Fade()
    {
        // The text sprite is optional; the fade values still advance without it.
        if (m_LoadingText != null)
            m_LoadingText.alpha = fAlpha;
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
}
