// Stand-in for NGUI, the UI library the game is drawn with: not NGUI. Widgets keep their values,
// and tweens really move things over their duration, one frame at a time.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public int depth;
	protected int mWidth = 100, mHeight = 100;
	AspectRatioSource mKeep;
	float aspectRatio = 1;

	// Once set, changing the named side changes the other to keep the ratio.
	public AspectRatioSource keepAspectRatio
	{
		get => mKeep;
		set
		{
			mKeep = value;
			aspectRatio = (float)mWidth / mHeight;
		}
	}

	public int width
	{
		get => mWidth;
		set
		{
			mWidth = value;
			if (mKeep == AspectRatioSource.BasedOnWidth)
				mHeight = (int)Math.Round(value / aspectRatio);
		}
	}

	public int height
	{
		get => mHeight;
		set
		{
			mHeight = value;
			if (mKeep == AspectRatioSource.BasedOnHeight)
				mWidth = (int)Math.Round(value * aspectRatio);
		}
	}

	public virtual void MakePixelPerfect() { }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public override void MakePixelPerfect()
	{
		mWidth = mainTexture.width;
		mHeight = mainTexture.height;
	}
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIProgressBar : MonoBehaviour
{
	float mValue;
	public float value { get => mValue; set => mValue = Math.Clamp(value, 0f, 1f); }
}

public class UIDragObject : MonoBehaviour { }

// Plays while enabled, forward or in reverse, and turns itself off at the end.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	float factor;
	int direction = 1;

	void Update()
	{
		factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
		Sample(factor);
		if (factor == (direction > 0 ? 1 : 0))
			enabled = false;
	}

	public void PlayForward()
	{
		direction = 1;
		enabled = true;
	}

	public void PlayReverse()
	{
		direction = -1;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = direction > 0 ? 0 : 1;
		Sample(factor);
	}

	protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;

	protected override void Sample(float f)
	{
		if (worldSpace)
			transform.position = from + (to - from) * f;
		else
			transform.localPosition = from + (to - from) * f;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.worldSpace = worldSpace;
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.PlayForward();
		tween.ResetToBeginning();
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

	protected override void Sample(float f) => transform.localScale = from + (to - from) * f;
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1, value = 1;

	protected override void Sample(float f) => value = from + (to - from) * f;
}

public class TweenOrthoSize : UITweener
{
	public float from = 1, to = 1;

	protected override void Sample(float f) => GetComponent<Camera>().orthographicSize = from + (to - from) * f;
}
