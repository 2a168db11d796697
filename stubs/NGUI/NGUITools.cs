// Replacement for NGUITools.FindCameraForLayer: finds the camera that draws a layer. The stand-in cameras have no
// culling masks, so a camera is taken to draw the layer its own object is on (as an NGUI UI camera sits on the UI
// layer it draws); any other layer is drawn by the main camera.
using UnityEngine;

public static class NGUITools
{
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (Camera cam in Object.FindObjectsOfType<Camera>())
		{
			if (cam.enabled && cam.gameObject.layer == layer)
				return cam;
		}
		return Camera.main;
	}
}
