using UnityEngine;

/// <summary>
/// Screenshot sharing: ScreenShot takes the picture, OnShowSharePopUp shows it in the share
/// popup, GotoScreenShot hands it to the device's share sheet and OnExit closes the popup.
/// Capturing the screen and the share sheet belong to the device; here they are plain stand-ins
/// that only record the picture's file name and log the share.
/// </summary>
public class Share : MonoBehaviour
{
	public const string SCREENSHOT_NAME = "screenshot.png";

	public GameObject m_ShowSharePhoto;

	string m_strShotPath;

	public void ScreenShot()
	{
		// Device capture stand-in: the picture would be written here.
		m_strShotPath = System.IO.Path.Combine(Application.persistentDataPath, SCREENSHOT_NAME);
	}

	public void OnShowSharePopUp()
	{
		m_ShowSharePhoto.SetActive(true);
	}

	public void GotoScreenShot()
	{
		if (!string.IsNullOrEmpty(m_strShotPath))
			OpenShareSheet(m_strShotPath);
	}

	public void OnExit()
	{
		m_ShowSharePhoto.SetActive(false);
	}

	/// <summary>
	/// Stand-in for the device's share sheet.
	/// </summary>
	void OpenShareSheet(string InPath)
	{
		Debug.Log("Share: " + InPath);
	}
}
