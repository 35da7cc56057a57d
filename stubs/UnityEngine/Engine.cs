// stands in for the Unity engine: its player loop (Awake, Start, then a frame at a time) and the plainest renderer
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Time
	{
		// seconds of this frame
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static HashSet<string> down = new HashSet<string> ();
		internal static HashSet<string> up = new HashSet<string> ();

		public static bool GetKeyDown (string key) {
			return down.Contains (key);
		}

		public static bool GetKeyUp (string key) {
			return up.Contains (key);
		}
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		private static Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool> ();
		private static Dictionary<Text, string> written = new Dictionary<Text, string> ();

		// a new scene: no objects yet, the clocks at zero and no key held
		public static void clear () {
			objects.Clear ();
			shown.Clear ();
			written.Clear ();
			AudioSettings.dspTime = 0;
			Time.deltaTime = 0;
			Input.down.Clear ();
			Input.up.Clear ();
		}

		public static void start () {
			send ("Awake");
			send ("Start");
			render ();
		}

		// the keys given go down in this frame, and those of the frame before come up
		public static void frame (float deltaTime, params string[] keys) {
			Time.deltaTime = deltaTime;
			AudioSettings.dspTime += deltaTime;
			Input.up = Input.down;
			Input.down = new HashSet<string> (keys);
			send ("Update");
			render ();
		}

		// messages go by method name, private methods included
		private static void send (string message) {
			foreach (GameObject gameObject in objects) {
				foreach (Component component in gameObject.components) {
					MethodInfo method = component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
					method?.Invoke (component, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
		}

		// a line for each object shown or hidden and each text changed since the last frame
		private static void render () {
			foreach (GameObject gameObject in objects) {
				if (shown.TryGetValue (gameObject, out bool wasShown) && wasShown != gameObject.activeSelf) {
					Console.WriteLine (gameObject.name + ": " + (gameObject.activeSelf ? "on" : "off"));
				}
				shown[gameObject] = gameObject.activeSelf;
				foreach (Text text in gameObject.components.OfType<Text> ()) {
					if (written.TryGetValue (text, out string before) && before != text.text) {
						Console.WriteLine (gameObject.name + ": " + text.text);
					}
					written[text] = text.text;
				}
			}
		}
	}
}
