// Replacement for NGUI's widget classes (UIRect, UIWidget, UILabel, UIBasicSprite, UISprite, UITexture, UIAtlas):
// there is no renderer here, so widgets draw nothing; they keep the state the game sets and reads back
// (text, font size, sprite name, atlas, colour, alpha, size, fill amount, texture).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	private Color mColor = Color.white;
	private int mWidth = 100;
	private int mHeight = 100;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	// A widget's alpha is the alpha of its colour.
	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}
}

public class UILabel : UIWidget
{
	private string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}

	public int fontSize { get; set; } = 16;
}

public class UIBasicSprite : UIWidget
{
	private float mFillAmount = 1f;

	// How much of the sprite is shown, from 0 to 1.
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;

	// Snaps the sprite to whole pixels at unit scale. Its pixel size would come from the atlas, which holds no
	// sprite data here, so width and height are kept.
	public void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
		transform.localScale = Vector3.one;
	}
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
}

// A sprite atlas: the game only passes atlases around and assigns them to sprites.
public class UIAtlas : MonoBehaviour
{
}
