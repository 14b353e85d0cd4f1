// A stand-in of the Unity engine: time, input, the application, scenes, and Engine, through which
// a caller plays the engine's part frame by frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static HashSet<KeyCode> releasedKeys = new HashSet<KeyCode> ();

		public static List<string> OpenedUrls { get; } = new List<string> ();
		public static string LoadedScene { get; internal set; }
		public static bool QuitRequested { get; internal set; }

		public static void SetAxis (string name, float value) {
			axes[name] = value;
		}

		public static void ReleaseKey (KeyCode key) {
			releasedKeys.Add (key);
		}

		// Time moves on, bodies move, scripts not yet started get Start, then every script gets
		// Update. Inactive objects get neither.
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<GameObject> scene = objects.FindAll (o => o.active);
			foreach (GameObject obj in scene) {
				Rigidbody2D body = obj.GetComponent<Rigidbody2D> ();
				if (body != null && !body.isKinematic) {
					obj.transform.position = obj.transform.position + new Vector3 (body.velocity.x, body.velocity.y, 0f) * deltaTime;
				}
			}
			foreach (MonoBehaviour script in Scripts (scene)) {
				if (!script.started) {
					script.started = true;
					script.Call ("Start", new object[0]);
				}
			}
			foreach (MonoBehaviour script in Scripts (scene)) {
				script.Call ("Update", new object[0]);
			}
			releasedKeys.Clear ();
		}

		static List<Component> Scripts (List<GameObject> scene) {
			List<Component> scripts = new List<Component> ();
			foreach (GameObject obj in scene) {
				if (obj.active) {
					scripts.AddRange (obj.components.FindAll (c => c is MonoBehaviour));
				}
			}
			return scripts;
		}

		// An empty scene at time 0, with no input and nothing recorded.
		public static void Reset () {
			objects.Clear ();
			axes.Clear ();
			releasedKeys.Clear ();
			OpenedUrls.Clear ();
			LoadedScene = null;
			QuitRequested = false;
			Time.time = 0f;
			Time.deltaTime = 0f;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { H }

	public static class Input {
		public static float GetAxis (string axisName) {
			float value;
			return Engine.axes.TryGetValue (axisName, out value) ? value : 0f;
		}

		// True in the one frame after the key was released.
		public static bool GetKeyUp (KeyCode key) {
			return Engine.releasedKeys.Contains (key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		// There is no browser here: the address is kept and written out.
		public static void OpenURL (string url) {
			Engine.OpenedUrls.Add (url);
			Console.WriteLine ("open: " + url);
		}

		public static void Quit () {
			Engine.QuitRequested = true;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		// Scene files are not written: the scene asked for is kept and written out.
		public static void LoadScene (string sceneName) {
			Engine.LoadedScene = sceneName;
			Console.WriteLine ("scene: " + sceneName);
		}
	}
}
