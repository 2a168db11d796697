// Replacement for NGUI's controls (UIWidgetContainer, UIButtonColor, UIButton, UIButtonScale, UIProgressBar,
// UISlider, UIToggle, UIInput): they keep the values the game sets and reads (slider/progress value, a slider's drag, toggle state,
// input text and selection, a button's normal sprite). Clicks reach them through UICamera.Click.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
}

public class UIButton : UIButtonColor
{
	private string mNormalSprite;

	// The sprite the button shows when idle; setting it shows it on the button's sprite.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null)
				sprite.spriteName = value;
		}
	}
}

public class UIButtonScale : MonoBehaviour
{
}

public class UIProgressBar : UIWidgetContainer
{
	private float mValue = 1f;

	// From 0 to 1.
	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
	// A drag of the thumb to a point along the bar (0 at its start, 1 at its end): the value there, as NGUI's drag sets
	// it; the game reads it from the slider.
	public void DragTo(float at)
	{
		if (gameObject.activeInHierarchy)
			value = at;
	}
}

public class UIToggle : UIWidgetContainer
{
	public bool value;
}

public class UIInput : MonoBehaviour
{
	private UILabel mLabel;

	// The label that shows the typed text: the one set, else the input's own child label.
	public UILabel label
	{
		get
		{
			if (mLabel == null)
				mLabel = GetComponentInChildren<UILabel>();
			return mLabel;
		}
		set { mLabel = value; }
	}

	public bool isSelected;

	private string mValue = "";

	// The typed text; setting it shows it on the label.
	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			if (label != null)
				label.text = value;
		}
	}
}
