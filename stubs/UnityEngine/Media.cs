// Stand-in for the engine's textures, canvases, sound and gizmos: nothing is drawn or heard; a sound
// that starts or stops, and a gizmo drawn, prints a line.
using System;

namespace UnityEngine
{
	/// <summary>A blank placeholder that has only its name.</summary>
	public class Texture : Object
	{
		public Texture (string name)
		{
			this.name = name;
		}
	}

	public class Canvas : Behaviour
	{
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("sound " + name + " plays");
		}

		public void Stop ()
		{
			if (isPlaying)
				Console.WriteLine ("sound " + name + " stops");
			isPlaying = false;
		}
	}

	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine (Vector3 from, Vector3 to)
		{
			Console.WriteLine ("gizmo line " + from + " to " + to);
		}

		public static void DrawWireSphere (Vector3 center, float radius)
		{
			Console.WriteLine ("gizmo sphere at " + center + " radius " + radius.ToString (System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
