// Replacement for NGUI's layout and scrolling classes (UIGrid, UIScrollView, UIPanel, SpringPanel): there is no
// renderer here; they move transforms the way NGUI places them. UIGrid lays its active children out in cells,
// left to right and then downwards, maxPerLine to a row (0 = one row); SpringPanel moves the panel straight to
// its target; UIScrollView.ResetPosition puts the scroll view back where it started.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	// Set to lay the grid out on its next update.
	public bool repositionNow = false;

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		int x = 0;
		int y = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf)
				continue;
			child.localPosition = new Vector3(cellWidth * x, cellHeight * -y, child.localPosition.z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	private bool mStarted;
	private Vector3 mStartPosition;

	void Awake()
	{
		mStarted = true;
		mStartPosition = transform.localPosition;
	}

	public void ResetPosition()
	{
		if (!mStarted)
			Awake();
		transform.localPosition = mStartPosition;
	}
}

public class UIPanel : MonoBehaviour
{
	// Rebuilds the panel's drawing; there is nothing to draw here.
	public void Refresh()
	{
	}
}

public class SpringPanel : MonoBehaviour
{
	// Moves the panel to the target position (at once: the spring is not animated here).
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null)
			sp = go.AddComponent<SpringPanel>();
		go.transform.localPosition = pos;
		return sp;
	}
}
