// Replacement for NGUI's UICamera event delivery. There is no screen to touch here, so the host and tests deliver
// UI input through Click and Press, which send the object the messages NGUI sends it (OnClick, OnPress) while it
// is the hovered object; an object that is not active in the hierarchy cannot be touched and gets nothing.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// The UI object under the touch, or null when the touch is not on the UI.
	public static GameObject hoveredObject;

	public static void Click(GameObject go)
	{
		Deliver(go, "OnClick", null);
	}

	// The text field that a press selected last, where the keyboard types.
	public static UIInput selectedInput;

	public static void Press(GameObject go, bool pressed)
	{
		if (pressed && go != null && go.activeInHierarchy && go.GetComponent<UIInput>() != null)
			selectedInput = go.GetComponent<UIInput>();
		Deliver(go, "OnPress", pressed);
	}

	private static void Deliver(GameObject go, string message, object value)
	{
		if (go == null || !go.activeInHierarchy)
			return;
		GameObject previous = hoveredObject;
		hoveredObject = go;
		if (value == null)
			go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else
			go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		hoveredObject = previous;
	}
}
