// Stand-in for the engine's services that the game's scripts call: time, screen, input, resources,
// saved preferences, scene loading, the log and the immediate-mode GUI. Each holds what the host
// sets and records what the scripts ask of it, for the host to act on and print.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	// Key names as the scripts ask for them ("space", "escape"): held, and changed in this frame.
	public static class Input
	{
		public static readonly HashSet<string> held = new HashSet<string>();
		public static readonly HashSet<string> down = new HashSet<string>();
		public static readonly HashSet<string> up = new HashSet<string>();
		public static Touch[] touches = new Touch[0];

		public static bool GetKey(string name)
		{
			return held.Contains(name);
		}

		public static bool GetKeyUp(string name)
		{
			return up.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key.ToString().ToLowerInvariant());
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	// Reads the file of that name from Resources/ beside the program; null where there is none.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png"))
				return new Texture2D { name = path };
			if (File.Exists(file + ".wav"))
				return new AudioClip { name = path };
			if (File.Exists(file + ".ttf"))
				return new Font { name = path };
			return null;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}
	}

	// Records the scene asked for, by index or by name; the host loads it after the frame.
	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static object requested;

		public static void LoadLevel(int index)
		{
			requested = index;
		}

		public static void LoadLevel(string name)
		{
			requested = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum FontStyle { Normal, Bold }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
	}

	public class GUISkin : Object
	{
	}

	// Records what is drawn, and where, for the host to print. A button is pressed, once, when the
	// host's pending click falls inside it.
	public static class GUI
	{
		public static GUISkin skin;
		public static readonly List<string> drawn = new List<string>();
		public static Vector2? click;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;

		static Rect Place(Rect position)
		{
			return new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
		}

		static Rect Record(string what, Texture image, Rect position)
		{
			Rect placed = Place(position);
			drawn.Add(what + (image == null ? "null" : image.name) + " " + placed);
			return placed;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("", image, position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect placed = Record("button ", style.normal.background, position);
			if (click == null || !placed.Contains(click.Value))
				return false;
			click = null;
			return true;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup()
		{
			offset = groups.Pop();
		}
	}
}
