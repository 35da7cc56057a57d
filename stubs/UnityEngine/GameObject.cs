// stands in for the Unity engine: game objects and the components on them
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public T GetComponent<T> () where T : Component {
			return this.gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public class GameObject
	{
		public string name;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) {
			this.activeSelf = value;
		}

		/// <summary>
		/// Unlike Unity, which runs a new component's Awake as it is added to an active object,
		/// this stub only attaches it; Awake waits for Engine.start.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			this.components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return this.components.OfType<T> ().FirstOrDefault ();
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	// assets: a text, and blank placeholders for the missing art and sound
	public class TextAsset
	{
		public string text;

		public TextAsset (string text) {
			this.text = text;
		}
	}

	public class AudioClip
	{
		public string name;

		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class Sprite
	{
		public string name;

		public Sprite (string name) {
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
