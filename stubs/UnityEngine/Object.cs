// Stand-in for the engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// the live objects are PlayerLoop's list, and nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null and tests false, as in the engine.
		public static implicit operator bool (Object obj)
		{
			return !(obj is null) && !obj.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return a && b ? ReferenceEquals (a, b) : !a && !b;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		internal virtual void Remove ()
		{
			destroyed = true;
		}

		/// <summary>
		/// Destruction takes effect at once here, unlike Unity, which delays it until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj)
				obj.Remove ();
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return PlayerLoop.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Listing typeof(RectTransform) gives the object a RectTransform in place of its Transform.
		/// </summary>
		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			PlayerLoop.objects.Add (this);
			transform = (Transform)AddComponent (components.Contains (typeof (RectTransform)) ? typeof (RectTransform) : typeof (Transform));
			foreach (Type type in components.Where (t => !typeof (Transform).IsAssignableFrom (t)))
				AddComponent (type);
		}

		public static GameObject Find (string name)
		{
			return PlayerLoop.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			// Awake runs here as soon as the component is added, even on an inactive object,
			// unlike Unity, which waits until the object is first active.
			if (component is MonoBehaviour)
				PlayerLoop.Send ((MonoBehaviour)component, "Awake");
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		internal override void Remove ()
		{
			base.Remove ();
			PlayerLoop.objects.Remove (this);
			foreach (Component component in components.ToArray ())
				component.Remove ();
			foreach (Transform child in transform.children.ToArray ())
				Destroy (child.gameObject);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// This object's components first, then its children's, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T> ()
		{
			return transform.Walk ().SelectMany (t => t.gameObject.components.OfType<T> ()).ToArray ();
		}

		internal override void Remove ()
		{
			base.Remove ();
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine> ();

		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		/// <summary>
		/// Finds the IEnumerator method by name and runs it to its first yield at once.
		/// </summary>
		public void StartCoroutine (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Coroutine coroutine = new Coroutine (methodName, (IEnumerator)method.Invoke (this, null));
			coroutines.Add (coroutine);
			coroutine.Step ();
		}

		public void StopCoroutine (string methodName)
		{
			foreach (Coroutine coroutine in coroutines.Where (c => c.name == methodName))
				coroutine.done = true;
		}
	}
}
