// Stand-in for the Unity engine's objects (UnityEngine): GameObjects with their components, the messages the engine
// sends them (Awake, OnEnable, OnDisable, Start, Update, SendMessage by name), coroutines and the per-frame call.
// No rendering, physics or scenes.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Empty in this stub, unlike Unity, which keeps the object through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			// Searches inactive objects too, unlike Unity's FindObjectOfType, which skips them by
			// default.
			foreach (GameObject go in Engine.objects) {
				T found = go.GetComponent<T> ();
				if (found != null) {
					return found;
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects) {
				if (go.activeSelf && go.name == name.TrimStart ('/')) {
					return go;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			// Awake is sent even on an inactive object, unlike Unity, which holds it back until
			// activation.
			Send (component, "Awake", null);
			if (activeSelf) {
				Send (component, "OnEnable", null);
			}
			return component;
		}

		public T GetComponent<T> () where T : Object
		{
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return null;
		}

		public void SetActive (bool value)
		{
			if (value != activeSelf) {
				activeSelf = value;
				SendMessage (value ? "OnEnable" : "OnDisable");
			}
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray ()) {
				Send (component, methodName, value);
			}
		}

		static void Send (Component component, string methodName, object value)
		{
			// A missing method is skipped silently, unlike Unity's SendMessage, which logs an
			// error by default.
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				object[] arguments = method.GetParameters ().Length == 0 ? null : new object[] { value };
				method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}

		internal void Step ()
		{
			foreach (Component component in components.ToArray ()) {
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null) {
					if (!behaviour.started) {
						behaviour.started = true;
						Send (behaviour, "Start", null);
					}
					Send (behaviour, "Update", null);
					behaviour.StepCoroutines ();
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get {
				return gameObject.transform;
			}
		}

		public T GetComponent<T> () where T : Object
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		private List<Transform> children = new List<Transform> ();

		public void SetParent (Transform parent)
		{
			// Only records the child, unlike Unity: it leaves no old parent, and the child does
			// not follow this one's position or activity.
			parent.children.Add (this);
		}

		public Transform FindChild (string name)
		{
			foreach (Transform child in children) {
				if (child.name == name) {
					return child;
				}
			}
			return null;
		}

		public void Translate (Vector3 translation)
		{
			position = position + translation;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		private List<IEnumerator> coroutines = new List<IEnumerator> ();

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				coroutines.Add (routine);
			}
		}

		internal void StepCoroutines ()
		{
			foreach (IEnumerator routine in coroutines.ToArray ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (wait != null && (wait.seconds -= Time.deltaTime) > 0) {
					continue;
				}
				if (!routine.MoveNext ()) {
					coroutines.Remove (routine);
				}
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The host's part: one call a frame, and a fresh start.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();

		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (GameObject go in objects.ToArray ()) {
				if (go.activeSelf) {
					go.Step ();
				}
			}
		}

		public static void Reset ()
		{
			objects.Clear ();
			Input.touches = new Touch[0];
			AndroidJavaClass.Calls.Clear ();
			AndroidJavaClass.Answers.Clear ();
		}
	}
}
