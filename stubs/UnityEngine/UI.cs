// Stand-in of the Unity engine's UI and events, not the engine: the controls hold their values,
// and a Button's onClick runs what was added to it.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Color color = Color.white;
	}

	public class Button : Component
	{
		public UnityEvent onClick = new UnityEvent();
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Scrollbar : Component
	{
		public float value;
	}

	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call) { calls += call; }

		public void Invoke() { if (calls != null) calls(); }
	}
}
