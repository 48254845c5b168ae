// Stand-in for the engine's value types and transforms: positions and euler angles are kept as
// plain numbers, with nothing to render them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString ()
		{
			return FormattableString.Invariant ($"({x:0.##}, {y:0.##})");
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return FormattableString.Invariant ($"({x:0.##}, {y:0.##}, {z:0.##})");
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		/// <summary>Each angle in [0, 360).</summary>
		public Vector3 eulerAngles;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value)
					value.children.Add (this);
			}
		}

		public void Rotate (Vector3 axis, float angle)
		{
			Rotate (axis.x * angle, axis.y * angle, axis.z * angle);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			// This adds each angle to the matching euler angle and wraps it. Unity instead
			// composes a rotation about the local axes, so results differ when more than one axis
			// turns.
			eulerAngles = new Vector3 (Wrap (eulerAngles.x + xAngle), Wrap (eulerAngles.y + yAngle), Wrap (eulerAngles.z + zAngle));
		}

		static float Wrap (float angle)
		{
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}

		/// <summary>The children, as the engine's Transform enumerates them.</summary>
		public IEnumerator GetEnumerator ()
		{
			return children.GetEnumerator ();
		}

		internal IEnumerable<Transform> Walk ()
		{
			yield return this;
			foreach (Transform child in children.ToArray ())
				foreach (Transform t in child.Walk ())
					yield return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 pivot = new Vector2 (.5f, .5f);

		public Rect rect { get { return new Rect (0, 0, sizeDelta.x, sizeDelta.y); } }
	}
}
