/*
 * Asks the current Android activity for a phone number and caches, in a static field, the string
 * later passed to CheckPhoneNumber. GetPhoneNumber sends the request again on each call while that
 * cache is null and returns it, possibly still null.
 */
using UnityEngine;

public class Android_PhoneNumber : MonoBehaviour
{
    private static string _PhoneNumber = null;
    private static AndroidJavaObject currentActivity;

    void Awake()
    {
        UpdateData();
    }

    private static void UpdateData()
    {
        //Refresh the current Activity object; also serves as pointer
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (currentActivity != null)
        {
            currentActivity.Call("GetPhoneNumber");
        }
    }


    void CheckPhoneNumber(string arg)
    {
        _PhoneNumber = arg;
    } 

    public static string GetPhoneNumber()
    {
        if (_PhoneNumber == null) UpdateData();
        return _PhoneNumber;
    }
}
