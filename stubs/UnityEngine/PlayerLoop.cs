// Stand-in for the engine's player loop and scene loading: frames call Awake, Start, Update and the
// coroutines by name as the engine does; scenes are built by code registered under their names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static string pending;
		internal static double time;

		public static string scene { get; private set; }

		public static bool quit { get; internal set; }

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Register (string name, Action build)
		{
			scenes [name] = build;
		}

		/// <summary>
		/// Destroys every object, the kept ones too, and starts game time again.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject o in objects.ToArray ())
				Object.Destroy (o);
			Time.timeScale = 1;
			time = 0;
			pending = null;
			quit = false;
		}

		public static void Load (string name)
		{
			Action build;
			if (!scenes.TryGetValue (name, out build)) {
				Console.WriteLine ("scene " + name + " couldn't be loaded");
				return;
			}
			foreach (GameObject o in objects.Where (o => !o.kept && !o.transform.parent).ToArray ())
				Object.Destroy (o);
			scene = name;
			Console.WriteLine ("scene " + name + " loaded");
			build ();
		}

		/// <summary>
		/// Enabled scripts of active objects, each checked again as the caller reaches it.
		/// </summary>
		public static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return objects.ToArray ().SelectMany (o => o.components.OfType<MonoBehaviour> ().ToArray ())
				.Where (b => b && b.enabled && b.gameObject.activeInHierarchy);
		}

		public static void Press (KeyCode key)
		{
			Input.down.Add (key);
		}

		/// <summary>
		/// Runs one frame of step seconds, scaled by Time.timeScale; returns whether it ended by
		/// loading a scene.
		/// </summary>
		public static bool Frame (double step)
		{
			double scaled = step * Time.timeScale;
			time += scaled;
			Time.deltaTime = (float)scaled;
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started)) {
				b.started = true;
				Send (b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.started))
				Send (b, "Update");
			foreach (MonoBehaviour b in Behaviours ()) {
				foreach (Coroutine c in b.coroutines.ToArray ().Where (c => !c.done && c.Ready))
					Call (c.Step);
				b.coroutines.RemoveAll (c => c.done);
			}
			Input.down.Clear ();
			string next = pending;
			pending = null;
			if (next != null)
				Load (next);
			return next != null;
		}

		public static void DrawGizmos ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				Send (b, "OnDrawGizmos");
		}

		internal static void Send (MonoBehaviour target, string message)
		{
			MethodInfo method = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				Invoke (target, method);
		}

		/// <summary>
		/// A script's exception is printed and the game goes on, as in the engine.
		/// </summary>
		public static void Invoke (object target, MethodInfo method)
		{
			Call (() => method.Invoke (target, null));
		}

		static void Call (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Exception cause = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine (cause.GetType ().Name + ": " + cause.Message);
			}
		}
	}

	internal class Coroutine
	{
		public readonly string name;
		readonly IEnumerator body;
		object wait;
		double until;
		public bool done;

		public Coroutine (string name, IEnumerator body)
		{
			this.name = name;
			this.body = body;
		}

		// There is no real clock here: a frame that reaches a request holds until it has ended.
		public bool Ready { get { return wait is WWW ? ((WWW)wait).Finish () : PlayerLoop.time >= until - 1e-6; } }

		public void Step ()
		{
			if (done || !body.MoveNext ()) {
				done = true;
				return;
			}
			wait = body.Current;
			until = PlayerLoop.time + (wait is WaitForSeconds ? ((WaitForSeconds)wait).seconds : 0);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		Escape,
		LeftArrow,
		RightArrow
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}
	}

	public static class Application
	{
		/// <summary>
		/// The scene is built at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name)
		{
			PlayerLoop.pending = name;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open URL " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			PlayerLoop.quit = true;
		}
	}
}
