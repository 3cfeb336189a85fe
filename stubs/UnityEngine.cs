// A plain stand-in for the Unity engine, not Unity: the members that the scripts call and the host needs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new (a.x * f, a.y * f, a.z * f);
	}

	public enum KeyCode { Space, P, G, Z }

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message) => Console.Error.WriteLine (message);
	}

	public class GameObject
	{
		public static List<GameObject> scene = new (); //the loaded scene's objects
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform = new Transform ();
		private List<Component> components = new ();

		public GameObject () => scene.Add (this);
		public bool CompareTag (string other) => tag == other;
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public static GameObject FindGameObjectWithTag (string tag) => scene.FirstOrDefault (o => o.activeSelf && o.tag == tag);
		public void SendMessage (string name, object value = null) //calls the method of that name on each component
		{
			foreach (var component in components)
			{
				var method = component.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke (component, value == null ? null : new[] { value });
			}
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		public void Rotate (Vector3 angles) => eulerAngles += angles;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 position => transform.position;

		public void AddForce (Vector3 force) => velocity += force * Time.deltaTime; //mass 1
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Time
	{
		/// <summary>
		/// This is always 0.02 here, while in Unity deltaTime is the measured time of the last
		/// frame, except inside FixedUpdate.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public static class Input //answers from what the host sets for the frame
	{
		public static Dictionary<string, float> axes = new ();
		public static HashSet<KeyCode> down = new ();

		/// <summary>
		/// The set value comes back straight away, unlike Unity, which smooths keyboard axes.
		/// </summary>
		public static float GetAxis (string name) => axes.GetValueOrDefault (name);
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
	}

	public static class PlayerPrefs //kept in memory for the run
	{
		private static Dictionary<string, int> values = new ();

		public static int GetInt (string key) => values.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => values[key] = value;
	}

	public static class Application
	{
		public static bool quit; //read by the host

		public static void Quit () => quit = true;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Action<int> builder; //the host's scene builder

		/// <summary>
		/// The new scene is built at once, while Unity finishes the load in a later frame.
		/// </summary>
		public static void LoadScene (int index) => builder (index);
	}
}
