// Stand-in for the Unity engine's services (not the engine): time, input, screen, immediate-mode GUI,
// resources, animation, audio, stored preferences, levels and the log. Nothing is rendered or
// heard; what the scripts read back is kept for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		// The host's: this frame's touches (bottom-left origin), keys pressed and axes.
		public static List<Touch> touches = new List<Touch>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class GUIText : Behaviour { }

	public enum FontStyle { Normal, Bold }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	// What a frame draws is kept as (texture name or text, rect in screen coordinates from the top left).
	public static class GUI
	{
		public static GUISkin skin;
		public static List<(string what, Rect rect)> screen = new List<(string, Rect)>(); // the host's: the last frame
		internal static List<(string what, Rect rect)> drawing = new List<(string, Rect)>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;

		static Rect Place(Rect r) => new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
		public static void DrawTexture(Rect position, Texture image) => drawing.Add((image?.name, Place(position)));
		public static void Box(Rect position, string text, GUIStyle style) => drawing.Add((text, Place(position)));
		public static bool Button(Rect position, Texture image) => Pressed(Place(position), image?.name);
		public static bool Button(Rect position, string text, GUIStyle style) => Pressed(Place(position), style.normal.background?.name ?? text);

		// A button is pressed when a touch of this frame lies in it.
		static bool Pressed(Rect r, string what)
		{
			drawing.Add((what, r));
			return Input.touches.Any(t => r.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup() => offset = groups.Pop();
	}

	public static class Resources
	{
		// Art is read from Resources/ beside the build: a PNG gives a texture of its size.
		public static Object Load(string path) => Load(path, typeof(Texture2D));

		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] png = File.ReadAllBytes(file);
			Func<int, int> int32 = at => png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
			return new Texture2D(int32(16), int32(20)) { name = path };
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float speed = 1;
		public int layer;
		internal float length, start = float.NegativeInfinity;
		internal bool playing => Time.time < start + length / speed;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public bool isPlaying => states.Values.Any(s => s.playing);
		public bool IsPlaying(string name) => this[name]?.playing == true;

		// Stops the other clips of its layer; a clip already playing goes on from where it is.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
				return false;
			foreach (AnimationState other in states.Values.Where(s => s != state && s.layer == state.layer))
				other.start = float.NegativeInfinity;
			if (!state.playing)
				state.start = Time.time;
			return true;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, minDistance = 1;
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void Save() { }
		public static void DeleteAll() => prefs.Clear();
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string[] levels = { }; // the host's: scene names by build index
		public static int loadedLevel;
		public static string loadedLevelName = "";

		// The level loads at the end of the frame.
		public static void LoadLevel(string name) => Host.levelToLoad = name;
		public static void LoadLevel(int index) => LoadLevel(levels[index]);
	}

	public static class Handheld
	{
		public static void StopActivityIndicator() { }
	}

	public static class Debug
	{
		public static TextWriter output = Console.Out; // the host's: where the log goes
		public static void Log(object message) => output.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}
}
