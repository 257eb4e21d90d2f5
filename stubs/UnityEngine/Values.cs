// Stand-in for Unity's value types and small static services (time, random numbers, saved
// preferences, screen size, sound, editor attributes), with Unity's names.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float)Math.Cos (half) };
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white {
			get { return new Color (1, 1, 1, 1); }
		}

		/// <summary>
		/// Reads "#rrggbb"; false, and the colour left clear, when the text is not that.
		/// </summary>
		public static bool TryParseHexString (string hex, out Color color)
		{
			int rgb;
			color = new Color ();
			if (hex == null || hex.Length != 7 || hex[0] != '#'
				|| !int.TryParse (hex.Substring (1), NumberStyles.AllowHexSpecifier, null, out rgb)) {
				return false;
			}
			color = new Color ((rgb >> 16) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f, 1);
			return true;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static bool operator == (Rect a, Rect b)
		{
			return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		}

		public static bool operator != (Rect a, Rect b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Rect && this == (Rect)other;
		}

		public override int GetHashCode ()
		{
			return HashCode.Combine (x, y, width, height);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same numbers; Unity seeds its generator
		/// differently at each start.
		/// </summary>
		internal static System.Random generator = new System.Random (0);

		/// <summary>
		/// A whole number from min up to max, max left out.
		/// </summary>
		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float unscaledDeltaTime;
		internal static double scaledTime;

		internal static void Reset ()
		{
			timeScale = 1f;
			scaledTime = 0;
		}

		internal static void Advance (float step)
		{
			unscaledDeltaTime = step;
			scaledTime += step * timeScale;
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	/// <summary>
	/// Kept in memory for the run. A missing key reads 0 or "".
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> ints = new Dictionary<string, int> ();
		private static Dictionary<string, string> strings = new Dictionary<string, string> ();

		public static int GetInt (string key)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		public static string GetString (string key)
		{
			string value;
			return strings.TryGetValue (key, out value) ? value : "";
		}

		public static void SetString (string key, string value)
		{
			strings[key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
			strings.Clear ();
		}
	}

	public class AudioClip
	{
		public string name;

		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>
	/// There is no sound device: a clip that plays prints its name.
	/// </summary>
	public static class AudioSource
	{
		/// <summary>
		/// Unity's AudioSource is a component, but here it is a static class, and the position
		/// passed is ignored.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (!AudioListener.pause) {
				Console.WriteLine ("[sound] " + clip.name);
			}
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is dropped, so nothing adds the required component as Unity does when the
		/// script is added.
		/// </summary>
		public RequireComponent (Type type)
		{
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}
