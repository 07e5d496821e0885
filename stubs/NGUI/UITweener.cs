// Stand-in for NGUI's tweens (UITweener, TweenScale, TweenAlpha, TweenPosition, TweenRotation):
// while enabled, Update moves the factor between 0 (from) and 1 (to) over duration seconds.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	float factor;
	float direction = 1f;

	// Plays towards "to" (forward) or back towards "from" from where the tween stands now.
	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
	}

	// Goes back to the start value of the current direction.
	public void Reset()
	{
		factor = direction > 0f ? 0f : 1f;
		Apply(factor);
	}

	void Update()
	{
		factor = duration > 0f ? factor + direction * Time.deltaTime / duration : direction;
		// The end is reached once the factor is within float error of it.
		bool finished = direction > 0f ? factor >= 1f - 1e-5f : factor <= 1e-5f;
		if (finished) factor = direction > 0f ? 1f : 0f;
		Apply(factor);
		if (finished) enabled = false;
	}

	protected abstract void Apply(float f);

	protected static Vector3 Lerp(Vector3 a, Vector3 b, float f)
	{
		return a + (b - a) * f;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void Apply(float f) { transform.localScale = Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Apply(float f) { transform.localPosition = Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;    // local euler angles
	public Vector3 to;

	protected override void Apply(float f) { transform.localEulerAngles = Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	float mAlpha = 1f;

	// The alpha of the widget on this object (kept here if there is none).
	public float alpha
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			return w != null ? w.alpha : mAlpha;
		}
		set
		{
			mAlpha = value;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.alpha = value;
		}
	}

	protected override void Apply(float f) { alpha = Mathf.Lerp(from, to, f); }
}
