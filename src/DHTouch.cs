using UnityEngine;

/// <summary>
/// A joystick touch as the controls report it: whether the stick is held, how far it is pushed
/// from where the finger went down, and the touch phase. A struct, so a new DHControl carries a
/// released touch without allocating one.
/// </summary>
public struct DHTouch
{
	public bool bPress;
	public Vector2 deltaPosition;
	public TouchPhase phase;
}
