// The player's taps on buttons. A button is found by its name or its click parameter among the active objects,
// and clicked the way NGUI delivers a click (UICamera.Click → OnClick → the game's own listeners). The scenes are
// not written, so a button that the scene would hold and that is not there is made as the scene would have it:
// an object of that name with the game's click relay (LVUIEventListener), carrying the given click parameter.
using UnityEngine;

public static class HostInput
{
    public static bool Click(string name, string param = null)
    {
        GameObject button = null;
        foreach (LVUIEventListener listener in Object.FindObjectsOfType<LVUIEventListener>())
        {
            if (listener.m_OnClickParam == name || (listener.gameObject.name == name && (param == null || listener.m_OnClickParam == param)))
            {
                button = listener.gameObject;
                break;
            }
        }
        if (button == null && param == null)
            button = GameObject.Find(name);
        bool made = button == null;
        if (made)
        {
            button = new GameObject(name);
            button.AddComponent<LVUIEventListener>().m_OnClickParam = param;
        }
        UICamera.Click(button);
        if (made)
            Object.Destroy(button);
        return true;
    }

    /// <summary>Types text into the first active text field (UIInput), as the player's keyboard would.</summary>
    public static void Type(string text)
    {
        UIInput[] fields = Object.FindObjectsOfType<UIInput>();
        if (fields.Length > 0)
            fields[0].value = text;
    }
}
