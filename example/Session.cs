// The host's console part: taps what a line names, runs frames and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Session
{
	/// <summary>
	/// Runs one line: "wait S" runs S seconds of frames; else the line names a button, or a word
	/// shown on a block, to tap. False when nothing on screen takes it.
	/// </summary>
	public static bool Line (string line)
	{
		float seconds;
		if (line.StartsWith ("wait ") && float.TryParse (line.Substring (5), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Host.Run (seconds);
			return true;
		}
		return Tap (line);
	}

	/// <summary>
	/// Taps the shown button of that name, else the one whose label shows that word, then runs one
	/// frame. A shown child sprite lies over its button and takes the tap, so nothing happens.
	/// </summary>
	public static bool Tap (string what)
	{
		UIButton button = Shown (what, false) ?? Shown (what, true);
		if (button == null) {
			return false;
		}
		foreach (Transform child in button.transform) {
			if (child.gameObject.activeInHierarchy && child.GetComponent<UISprite> () != null) {
				return false;
			}
		}
		button.Tap ();
		Host.Frame ();
		return true;
	}

	private static UIButton Shown (string what, bool byWord)
	{
		foreach (GameObject go in Active ()) {
			UIButton button = go.GetComponent<UIButton> ();
			UILabel label = go.GetComponent<UILabel> ();
			if (button != null && (byWord ? label != null && label.text == what : go.name == what)) {
				return button;
			}
		}
		return null;
	}

	/// <summary>
	/// The active objects, parents first.
	/// </summary>
	public static IEnumerable<GameObject> Active ()
	{
		Stack<GameObject> stack = new Stack<GameObject> ();
		for (int i = Host.roots.Count - 1; i >= 0; i--) {
			stack.Push (Host.roots[i]);
		}
		while (stack.Count > 0) {
			GameObject go = stack.Pop ();
			if (go.activeInHierarchy) {
				yield return go;
				List<Transform> children = new List<Transform> ();
				foreach (Transform child in go.transform) {
					children.Add (child);
				}
				for (int i = children.Count - 1; i >= 0; i--) {
					stack.Push (children[i].gameObject);
				}
			}
		}
	}

	/// <summary>
	/// The colour as #rrggbb.
	/// </summary>
	public static string Hex (Color color)
	{
		return string.Format ("#{0:x2}{1:x2}{2:x2}", (int)Math.Round (color.r * 255),
			(int)Math.Round (color.g * 255), (int)Math.Round (color.b * 255));
	}

	/// <summary>
	/// The active objects as an indented tree, each with its label's text, its sprite's colour and
	/// its fill where below 1, and the viewport camera's rect while it is enabled.
	/// </summary>
	public static string Screen ()
	{
		StringBuilder text = new StringBuilder ();
		foreach (GameObject go in Active ()) {
			for (Transform t = go.transform.parent; t != null; t = t.parent) {
				text.Append ("  ");
			}
			text.Append (go.name);
			UILabel label = go.GetComponent<UILabel> ();
			UISprite sprite = go.GetComponent<UISprite> ();
			Camera camera = go.GetComponent<Camera> ();
			if (label != null) {
				text.Append (" \"" + label.text + "\"");
			}
			if (sprite != null) {
				text.Append (" " + Hex (sprite.color));
				if (sprite.fillAmount < 1f) {
					text.AppendFormat (CultureInfo.InvariantCulture, " fill {0:0.00}", sprite.fillAmount);
				}
			}
			if (camera != null && camera.enabled && go.GetComponent<UIViewport> () != null) {
				Rect r = camera.rect;
				text.AppendFormat (CultureInfo.InvariantCulture, " rect ({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r.x, r.y, r.width, r.height);
			}
			text.AppendLine ();
		}
		return text.ToString ();
	}
}
