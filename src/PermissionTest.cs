/*
 * Gates app start on Android runtime permissions: on API 23 and up it checks the permissions array
 * through AndroidPermission, shows an explanation canvas while any are denied, and requests them
 * when the Ok_Button event fires. Request results are matched against needPermissions; denying one
 * of those opens the popup, whose close repeats the request, while other denials or a full grant
 * continue. Most paths forward go through MoveNextScene, which picks the warning scene for a first
 * visit and the title scene afterwards.
 */
using UnityEngine;

public class PermissionTest : MonoBehaviour
{
    /// <summary>
    /// Request codes passed to AndroidPermission for single and multiple requests.
    /// </summary>
    const int SINGLE_PERMISSION = 0;
    const int MULTIPLE_PERMISSION = 1;
    public string[] m_uiHangle;
    public string[] m_uiEnglish;
    public UILabel[] m_uiExplain;
    private AndroidPermission permissionCheck;
    public GameObject m_objCanvas;
    public PermissionPopup popup;
    public GameObject m_objPopup;
    public string permission;
    public string[] permissions;
    public string[] needPermissions;

    void OnDestroy()
    {

        LVEventListener.RemoveListener("Ok_Button", this);
        LVEventListener.RemoveListener("Ok_PopUpButton", this);

    }
    void OnEnable()
    {
        LVEventListener.AddListener("Ok_Button", this);
        LVEventListener.AddListener("Ok_PopUpButton", this);

        m_objCanvas.SetActive(false);
        m_objPopup.SetActive(false);

        // Runtime permissions exist only from API 23, so older devices move straight on.
        if (GetSDKLevel() < 23)
        {
            m_objCanvas.SetActive(false);
            MoveNextScene();
        }
        else
        {
            // The checker is created only on the first enable; any later enable loads DHTitleScene
            // directly.
            if (permissionCheck == null)
            {
                permissionCheck = new AndroidPermission();
                permissionCheck.Init();
                permissionCheck.OnCheckExplainAction = OnCheckExplain;
                permissionCheck.OnCheckNonExplainAction = OnCheckNonExplain;
                permissionCheck.OnCheckAlreadyAction = OnCheckAlready;
                permissionCheck.OnCheckFailedAction = OnCheckFailed;


                bool bCheckend = CheckPermissions_Start();

                if (bCheckend == false)
                {
                    if (Application.systemLanguage == SystemLanguage.Korean)
                    {
                        // The loop is bounded by the text array, so m_uiExplain needs at least as
                        // many labels as the chosen array has strings.
                        int max = m_uiHangle.Length;
                        for (int i= 0;i< max;i++)
                        {
                            m_uiExplain[i].text = m_uiHangle[i];
                        }
                    }
                    else
                    {
                        int max = m_uiEnglish.Length;
                        for (int i = 0; i < max; i++)
                        {
                            m_uiExplain[i].text = m_uiEnglish[i];
                        }
                    }

                    m_objCanvas.SetActive(true);
                    // The result handler is only hooked up on this path, where denied permissions
                    // remain.
                    permissionCheck.OnResultAction = OnRequestResult;
                    if (GetSDKLevel() < 23)
                    {
                        m_objCanvas.SetActive(false);
                        MoveNextScene();
                    }
                }
            }
            else
            {

                m_objCanvas.SetActive(false);
                UnityEngine.SceneManagement.SceneManager.LoadScene("DHTitleScene");

            }
        }
    }
    /// <summary>
    /// Reads android.os.Build.VERSION.SDK_INT through JNI; "I" is the JNI type signature for int.
    /// </summary>
    public int GetSDKLevel()
    {
        System.IntPtr intptr = AndroidJNI.FindClass("android.os.Build$VERSION");
        System.IntPtr intptr2 = AndroidJNI.GetStaticFieldID(intptr, "SDK_INT", "I");
        int sdk_Int = AndroidJNI.GetStaticIntField(intptr, intptr2);

        return sdk_Int;
    }
    // Use this for initialization
    void Start()
    {

        Debug.Log("=============Start=========");

    }

    public void CheckPermission()
    {
        if (permissionCheck != null && string.IsNullOrEmpty(permission) == false)
        {
            permissionCheck.CheckPermission(permission, SINGLE_PERMISSION);
        }
    }
    void Ok_Button()
    {
        CheckPermissions();
    }

    void Ok_PopUpButton()
    {
        popup.Hide();
    }

   
    /// <summary>
    /// Returns true after it has already moved to the next scene (nothing denied, or no checker or
    /// array), and false while permissions are denied or the denied list is null.
    /// </summary>
    public bool CheckPermissions_Start()
    {
        if (permissionCheck != null && permissions != null)
        {
            string[] deninedPermissionList = permissionCheck.DeninedPermissions(permissions);


            if (deninedPermissionList != null)
            {
                if (deninedPermissionList.Length <= 0)
                {
                    MoveNextScene();
                    return true;
                }
                else
                {
                  return false;
                }
            }
            
         
        }
        else
        {
            MoveNextScene();
            return true;
        }

        return false;

        
    }

    /// <summary>
    /// Re-reads the denied list, moves on if it is empty, otherwise hides the popup and requests
    /// every denied permission in one call; a null checker, array or list does nothing.
    /// </summary>
    public void CheckPermissions()
    {
        if (permissionCheck != null && permissions != null)
        {
            string[] deninedPermissionList = permissionCheck.DeninedPermissions(permissions);
            if (deninedPermissionList != null)
            {
                if (deninedPermissionList.Length <= 0)
                {
                    MoveNextScene();
                    return;
                }

                if (m_objPopup != null)
                {
                    m_objPopup.SetActive(false);
                }
                permissionCheck.RequestPermissions(deninedPermissionList, MULTIPLE_PERMISSION);
            }

        }
    }

    public void OnCheckExplain(CheckEventArgs args)
    {
        if (permissionCheck != null)
        {
            // The dialog is shown for the single permission field, not for the permission in args.
            permissionCheck.ShowDialog(permission
                , SINGLE_PERMISSION
                , "Request Permission"
                , "Need allow permission.");
        }
    }
    public void OnCheckNonExplain(CheckEventArgs args)
    {
        if (permissionCheck != null)
        {
            permissionCheck.RequestPermission(args.permission, SINGLE_PERMISSION);
        }
    }
    public void OnCheckAlready(CheckEventArgs args)
    {
        MoveNextScene();

    }
    public void OnCheckFailed(ErrorEventArgs errArgs)
    {
        MoveNextScene();
    }
    /// <summary>
    /// When only permissions outside needPermissions are denied, the next scene is loaded.
    /// </summary>
    public void OnRequestResult(ResultEventArgs args)
    {
        if (args.denined.Length > 0)
        {
           


            bool need = false;
            // Stops at the first denied entry found in needPermissions; for example, denied {A, B}
            // with needPermissions {B} sets need on B.
            for (int i = 0; i < args.denined.Length; i++)
            {
                for (int j = 0; j < needPermissions.Length; j++)
                {
                    if (args.denined[i] == needPermissions[j])
                    {
                        need = true;
                        break;
                    }
                }
                if (need) break;
            }

            if (need)
            {
                // Closing the popup runs CheckPermissions, so the request repeats until every
                // needed permission is granted.
                popup.Show(() => CheckPermissions());
            }
            else
            {
                MoveNextScene();
            }
            
        }
        else
        {
            MoveNextScene();
        }

    }

    void MoveNextScene()
    {
        
        // The Visitor flag is saved before loading, so WarnningScene is only shown on the first
        // pass.
        if (TPlayerPrefs.GetBool("Visitor", false) == false)
        {

            TPlayerPrefs.SetBool("Visitor", true);

            
            TPlayerPrefs.Save();
            MoveDirectScene("WarnningScene");
        }
        else
        {
            MoveDirectScene("DHTitleScene");
        }


    }

    void MoveDirectScene(string SceneName)
    {

        // The previous loading scene name is kept before the new name is recorded and the scene is
        // loaded.
        DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
        DHGlobal.m_LoadingSceneName = SceneName;
        UnityEngine.SceneManagement.SceneManager.LoadScene(SceneName);

    }
}
