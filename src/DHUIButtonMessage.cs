using UnityEngine;

/// <summary>
/// The button component of the HUD: DHButtoneBase registers it with PNGUIEventManager under
/// m_eID, and PNGUIEventManager reads m_eID and m_objMessage back through this type.
/// </summary>
public class DHUIButtonMessage : DHButtoneBase
{
}
