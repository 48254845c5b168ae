// Stand-in for the engine's UI components: they keep what the scripts set, and nothing is drawn.
namespace UnityEngine.UI
{
	public class RawImage : Behaviour
	{
		public Texture texture;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Scrollbar : Behaviour
	{
		public float size;
	}
}

// The three namespaces below are only imported by the scripts: one type each lets the imports compile.
namespace UnityEngine.UI.Extensions
{
	public class UIExtensions
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
}
