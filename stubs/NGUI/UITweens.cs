// Replacement for NGUI's tweens (UITweener, TweenColor, TweenScale): there is no animation here; a tween goes
// straight to its end value. Begin sets the end value at once; a tween that is enabled (or whose end is set after
// Begin) reaches its end on its next update and then switches itself off, as a finished NGUI tween does.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseOut,
		BounceOut
	}

	public Method method = Method.Linear;
	public float duration = 1f;

	// Puts the tweened value at its end.
	protected abstract void SetToEnd();

	void Update()
	{
		SetToEnd();
		enabled = false;
	}

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.enabled = true;
		return comp;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void SetToEnd()
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.color = to;
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
		UIWidget widget = go.GetComponent<UIWidget>();
		comp.from = widget != null ? widget.color : comp.to;
		comp.to = color;
		comp.SetToEnd();
		return comp;
	}
}

public class TweenScale : UITweener
{
	private Vector3 to = Vector3.one;

	protected override void SetToEnd()
	{
		transform.localScale = to;
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
		comp.to = scale;
		comp.SetToEnd();
		return comp;
	}
}
