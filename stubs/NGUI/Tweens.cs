// Replacement for NGUI 2.x's tweens (outside code, not available here): UITweener animates its value
// in Update over duration, then disables itself; TweenPosition, TweenScale, TweenColor and TweenAlpha
// move a transform or a widget.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// Only two curves are offered here, while NGUI's tweener also has EaseIn, EaseOut, BounceIn
	/// and BounceOut.
	/// </summary>
	public enum Method
	{
		Linear,
		EaseInOut
	}

	public Method method = Method.Linear;
	public float duration = 1f;
	float m_Factor;
	float m_Direction = 1f;

	void Update()
	{
		m_Factor += (duration > 0f ? Time.deltaTime / duration : 1f) * m_Direction;
		m_Factor = Math.Min(1f, Math.Max(0f, m_Factor));
		Sample(m_Factor);
		if (m_Factor == (m_Direction > 0f ? 1f : 0f))
		{
			enabled = false;
		}
	}

	void Sample(float factor)
	{
		if (method == Method.EaseInOut)
		{
			factor = factor - (float)Math.Sin(factor * 2.0 * Math.PI) / (float)(2.0 * Math.PI);
		}
		OnUpdate(factor);
	}

	/// <summary>
	/// Back to the start of the current direction.
	/// </summary>
	public void Reset()
	{
		m_Factor = m_Direction > 0f ? 0f : 1f;
		Sample(m_Factor);
	}

	public void Play(bool forward)
	{
		m_Direction = forward ? 1f : -1f;
		enabled = true;
	}

	protected abstract void OnUpdate(float factor);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
		{
			tween = go.AddComponent<T>();
		}
		tween.duration = duration;
		tween.m_Factor = 0f;
		tween.m_Direction = 1f;
		tween.enabled = true;
		return tween;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = from * (1f - factor) + to * factor;
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor)
	{
		// Only a UIWidget is coloured here, and a missing widget makes this throw; NGUI's
		// TweenColor can also colour a Light or a renderer's material.
		GetComponent<UIWidget>().color = Color.Lerp(from, to, factor);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = Begin<TweenColor>(go, duration);
		tween.from = go.GetComponent<UIWidget>().color;
		tween.to = color;
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().alpha = from * (1f - factor) + to * factor;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		return tween;
	}
}
