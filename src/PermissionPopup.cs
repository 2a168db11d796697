/*
 * Shows a permissions explanation in Korean when the system language is Korean and in English
 * otherwise, and runs a caller-given callback when it is hidden.
 */
using UnityEngine;

public class PermissionPopup : MonoBehaviour
{
    
    public UILabel m_Test;


    /// <summary>
    /// Set by Show and cleared after it runs, so a second Hide does not run it again.
    /// </summary>
    System.Action callback;

    void Start()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            m_Test.text = " 권한이 없으면 정상적인 진행이  어려우므로 반드시  \n 필요한 권한을 허용해주셔야 합니다.  \n 권한설정 다시보지 않기를 선택한경우  \n (설정 > App관리 > BloodWarrior > 권한)에서 직접 설정을   \n 승인 해주셔야 정상적인 플레이가 가능합니다. ";
        }
        else
        {
            m_Test.text = " if you not permit ,it doesn't work  !  \n We need you to allow the required permissions.  \n  If you choose permission settings that you do not look back  \n  Direct settings (Settings > App Management > BloodWarrior > permissions)   \n You can approve need you to normal play.";
        }
    }
    public void Show(System.Action hideCallback = null)
    {
        // A later Show replaces any callback that has not run yet; passing nothing clears it.
        callback = hideCallback;
        
        gameObject.SetActive(true);

        
    }

    public void Hide()
    {
        if (callback != null)
        {
            callback();
            callback = null;
        }

        gameObject.SetActive(false);
    }
}
