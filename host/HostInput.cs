// The player's taps on buttons. A button is found among the objects of the scene by its name or its click
// parameter, or, for a HUD button, by its id (DHButtoneBase.m_eID, e.g. REVIVAL_PLAYER_INGAME), and tapped the way
// NGUI delivers a tap: OnPress(true), OnPress(false), then OnClick, which the game's own listeners take. A button
// that is on a closed popup or screen (not active), or that no object of the scene holds, is not on screen and
// can't be tapped. A row of a list is tapped by the list's class and the row's place: click DHUIGrid_WP 0. A slider
// is dragged by its name: slide m_uiZoomSlider 0.8.
using UnityEngine;

public static class HostInput
{
    /// <summary>Taps the button; false when it is there but not on screen.</summary>
    public static bool Click(string name, string param = null)
    {
        GameObject button = null;
        foreach (DHButtoneBase hud in Engine.FindInScenes<DHButtoneBase>())
            if (param == null && hud.m_eID.ToString() == name && (button == null || hud.gameObject.activeInHierarchy))
                button = hud.gameObject;
        foreach (LVUIEventListener listener in Engine.FindInScenes<LVUIEventListener>())
            if (button == null || !button.activeInHierarchy)
                if (listener.m_OnClickParam == name || (listener.gameObject.name == name && (param == null || listener.m_OnClickParam == param)))
                    button = listener.gameObject;
        int row;
        bool list = false;
        if (button == null && param != null && int.TryParse(param, out row) && (button = Row(name, row, out list)) == null && list)
        {
            System.Console.WriteLine("[host] " + name + " has no row " + param + " on screen");
            return false;
        }
        if (button == null && param == null)
            button = GameObject.Find(name);
        if (button == null || !button.activeInHierarchy || (button.GetComponent<Collider>() != null && !button.GetComponent<Collider>().enabled))
        {
            System.Console.WriteLine("[host] " + name + " is not on screen");
            return false;
        }
        UICamera.Press(button, true);
        UICamera.Press(button, false);
        UICamera.Click(button);
        return true;
    }

    /// <summary>Row n (from 0, as shown) of a list on screen named by its class (e.g. DHUIGrid_WP): the list's
    /// children made from its row prefab (or the button a row holds, where the row itself has no collider).</summary>
    static GameObject Row(string list, int n, out bool found)
    {
        found = false;
        foreach (MonoBehaviour grid in Engine.FindInScenes<MonoBehaviour>())
            if (grid.GetType().Name == list && grid.gameObject.activeInHierarchy)
            {
                found = true;
                foreach (Transform child in grid.transform)
                    if (child.gameObject.activeInHierarchy && child.name.EndsWith("(Clone)") && n-- == 0)
                    {
                        // the tap lands on the row's collider: the row's own, else the button it holds (a country's check box)
                        Collider hit = child.GetComponentInChildren<Collider>();
                        return hit != null ? hit.gameObject : child.gameObject;
                    }
            }
        return null;
    }

    /// <summary>The app leaves the screen (it loses focus, then pauses) or comes back (it resumes, then gets focus),
    /// as on a device, and a frame runs.</summary>
    public static void Pause(bool paused)
    {
        if (paused) Engine.SendApplicationFocus(false);
        Engine.SendApplicationPause(paused);
        if (!paused) Engine.SendApplicationFocus(true);
        Engine.RunFrames(1);
    }

    /// <summary>Drags the slider of that name (e.g. m_uiZoomSlider on the pause menu) to a point along it, from 0 to 1,
    /// as a touch does: pressed, dragged, released; false when it is not on screen.</summary>
    public static bool Slide(string name, float at)
    {
        UISlider slider = System.Array.Find(Object.FindObjectsOfType<UISlider>(), s => s.gameObject.name == name && s.gameObject.activeInHierarchy);
        if (slider == null)
        {
            System.Console.WriteLine("[host] " + name + " is not on screen");
            return false;
        }
        UICamera.Press(slider.gameObject, true);
        slider.DragTo(at);
        UICamera.Press(slider.gameObject, false);
        return true;
    }

    /// <summary>Types text into the text field (UIInput) the player tapped last, as the keyboard would; before any
    /// tap, into the first active one (the field the scene opens its keyboard on).</summary>
    public static void Type(string text)
    {
        UIInput[] fields = Object.FindObjectsOfType<UIInput>();
        UIInput field = UICamera.selectedInput != null && UICamera.selectedInput.gameObject.activeInHierarchy ? UICamera.selectedInput
            : fields.Length > 0 ? fields[0] : null;
        if (field != null)
            field.value = text;
    }
}
