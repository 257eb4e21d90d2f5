// Stand-in for NGUI's tweens, a small working replacement: after the delay a tween moves its value
// from `from` to `to` over the duration on unscaled time, so a transition still plays under pause.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();
	private float elapsed;
	private bool playing;

	public void PlayForward ()
	{
		elapsed = 0f;
		playing = true;
	}

	protected abstract void Sample (float factor);

	/// <summary>
	/// At the end the value is set to `to` and onFinished runs once.
	/// </summary>
	protected void Update ()
	{
		if (!playing) {
			return;
		}
		elapsed += Time.unscaledDeltaTime;
		if (elapsed < delay) {
			return;
		}
		float factor = duration > 0f ? Math.Min (1f, (elapsed - delay) / duration) : 1f;
		Sample (factor);
		if (factor >= 1f) {
			playing = false;
			EventDelegate.Execute (onFinished);
		}
	}

	/// <summary>
	/// Reuses the tween already on the object, else adds one, and plays it.
	/// </summary>
	protected static T Begin<T> (GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T> () ?? go.AddComponent<T> ();
		tween.duration = duration;
		tween.PlayForward ();
		return tween;
	}
}

public class TweenRotation : UITweener
{
	public Quaternion from;
	public Quaternion to;

	public static TweenRotation Begin (GameObject go, float duration, Quaternion rotation)
	{
		TweenRotation tween = Begin<TweenRotation> (go, duration);
		tween.from = go.transform.rotation;
		tween.to = rotation;
		return tween;
	}

	protected override void Sample (float factor)
	{
		float sign = from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w < 0f ? -1f : 1f;
		Quaternion q = new Quaternion {
			x = from.x + (sign * to.x - from.x) * factor, y = from.y + (sign * to.y - from.y) * factor,
			z = from.z + (sign * to.z - from.z) * factor, w = from.w + (sign * to.w - from.w) * factor
		};
		float length = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		transform.rotation = new Quaternion { x = q.x / length, y = q.y / length, z = q.z / length, w = q.w / length };
	}
}

public class TweenAlpha : UITweener
{
	public float from;
	public float to;

	/// <summary>
	/// Fades the object's UISprite from its current alpha.
	/// </summary>
	public static TweenAlpha Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha> (go, duration);
		tween.from = go.GetComponent<UISprite> ().alpha;
		tween.to = alpha;
		return tween;
	}

	protected override void Sample (float factor)
	{
		GetComponent<UISprite> ().alpha = from + (to - from) * factor;
	}
}
