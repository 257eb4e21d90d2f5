// Stand-in for NGUI's widgets and buttons, a small working replacement: a label's text, a sprite's
// colour, fill and alpha, and a button's click list.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
	private float mFillAmount = 1f;

	/// <summary>
	/// A share of the sprite, kept within 0..1.
	/// </summary>
	public float fillAmount {
		get { return mFillAmount; }
		set { mFillAmount = Math.Clamp (value, 0f, 1f); }
	}

	/// <summary>
	/// The colour's alpha, kept within 0..1.
	/// </summary>
	public float alpha {
		get { return color.a; }
		set { color.a = Math.Clamp (value, 0f, 1f); }
	}
}

public class UIButton : MonoBehaviour
{
	/// <summary>
	/// The button whose onClick is running, else null.
	/// </summary>
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate> ();

	/// <summary>
	/// The host's tap.
	/// </summary>
	public void Tap ()
	{
		current = this;
		EventDelegate.Execute (onClick);
		current = null;
	}
}

public class EventDelegate
{
	public delegate void Callback ();

	private Callback callback;

	/// <summary>
	/// A callback already in the list is not added twice.
	/// </summary>
	public static void Add (List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list) {
			if (d.callback == callback) {
				return;
			}
		}
		list.Add (new EventDelegate { callback = callback });
	}

	public static void Execute (List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray ()) {
			d.callback ();
		}
	}
}
