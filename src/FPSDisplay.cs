/*
 * Draws frame time and frame rate in the top-left corner, using a smoothed frame time kept by
 * Update plus an unsmoothed rate from the unscaled frame time.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	/// <summary>
	/// Moves 10% toward each new frame time. For example, 0.02 followed by a frame of 0.0167 gives
	/// 0.01967, which shows as about 50.8 fps.
	/// </summary>
	float deltaTime = 0.0f;
	
	void Update()
	{
		// 프레임 체크
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		
	}	
	
	void OnGUI()
	{
		// 현제 해상도
		int w = Screen.width;
		int h = Screen.height;
		
		// 텍스트 세팅용 변수
		GUIStyle style = new GUIStyle();
		
		// 적용되는 사각 영역
		Rect rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		// 폰트 사이즈
		style.fontSize = h * 2 / 100;
		// 폰트 색
		style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
		
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		 
		// Uses the unscaled frame time and truncates it, so it ignores Time.timeScale and does no
		// averaging.
		float real_fps = (int)(1.0f / Time.unscaledDeltaTime);
		
		string text = string.Format("{0:0.0} ms ({1:0.} fps)({2:0.} FPS)", msec, fps,real_fps);
		
		GUI.Label(rect, text, style);
	}
}
