// The host's part of the engine stand-in (not engine API): the running scene, the frame loop in
// Unity's order, prefabs kept out of the scene, level loading and a fresh world.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static float frameTime = 0.02f;
		public static Action<string> loadScene; // builds the scene of a level, as its scene file would
		internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(Object obj, float due)> removals = new List<(Object, float)>();
		internal static string levelToLoad;

		public static void Reset()
		{
			Load(null);
			PlayerPrefs.DeleteAll();
			Time.time = Time.timeSinceLevelLoad = 0;
			Time.timeScale = AudioListener.volume = 1;
			GUI.screen.Clear();
			Input.axes.Clear();
		}

		// Takes an object and its children out of the running scene, to be instantiated.
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>())
			{
				t.gameObject.inScene = false;
				objects.Remove(t.gameObject);
			}
			return go;
		}

		// Ends the running scene and builds the named level.
		public static void Load(string level)
		{
			foreach (GameObject o in objects.ToList())
				o.Remove();
			invokes.Clear();
			removals.Clear();
			Physics.ignored.Clear();
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = level ?? "";
			Application.loadedLevel = Array.IndexOf(Application.levels, level);
			if (level != null)
				loadScene?.Invoke(level);
		}

		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Physics.Step();
			List<MonoBehaviour> running = Running();
			foreach (MonoBehaviour b in running.Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			Send(running, "Update");
			for (var due = Due(); due.Count > 0; due = Due())
				foreach (var call in due)
					if (invokes.Remove(call) && call.target)
						call.target.Send(call.method);
			GUI.drawing = new List<(string, Rect)>();
			Send(Running(), "OnGUI");
			GUI.screen = GUI.drawing;
			foreach (var removal in removals.Where(r => r.due <= Time.time).ToList())
			{
				removals.Remove(removal);
				if (removal.obj)
					removal.obj.Remove();
			}
			Input.touches.Clear();
			Input.keysDown.Clear();
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		// The components of a kind on the scene's active objects.
		internal static List<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		static List<MonoBehaviour> Running() => Live<MonoBehaviour>().Where(b => b.enabled).ToList();

		static void Send(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour b in behaviours)
				if (b && b.enabled && b.gameObject.activeInHierarchy)
					b.Send(message);
		}

		static List<(MonoBehaviour target, string method, float due)> Due() => invokes.Where(c => c.due <= Time.time).ToList();
	}
}
