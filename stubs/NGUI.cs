// Stand-in for NGUI, the UI package that the scripts' panels, sprites and labels come from: a small
// replacement with only the members that the scripts call. Nothing is drawn; alpha says what shows.
using System;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIPanel : UIRect
{
}

public class UIWidget : UIRect
{
}

public class UISprite : UIWidget
{
}

public class UILabel : UIWidget
{
	public string text;
}

// Fades the alpha of the UIRect on its object between from and to over duration seconds of
// unscaled time, since the panels open while time is frozen.
public class TweenAlpha : MonoBehaviour
{
	public float from;
	public float to = 1f;
	public float duration = 1f;
	float factor;
	int direction;

	public void PlayForward()
	{
		Play(1);
	}

	public void PlayReverse()
	{
		Play(-1);
	}

	void Play(int way)
	{
		direction = way;
		factor = (GetComponent<UIRect>().alpha - from) / (to - from);
	}

	void Update()
	{
		if (direction != 0)
		{
			factor = Math.Clamp(factor + direction * Time.unscaledDeltaTime / duration, 0f, 1f);
			GetComponent<UIRect>().alpha = from + (to - from) * factor;
		}
	}
}
