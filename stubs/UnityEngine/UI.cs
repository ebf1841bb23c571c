// Stand-in for the Unity engine's UI (UnityEngine.UI, RectTransform) and the EventSystems namespace,
// with only the members that the project's scripts call. Layout is not computed: rect is sizeDelta.
namespace UnityEngine
{
	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
		public Vector2 offsetMin;
		public Vector2 offsetMax;

		public Rect rect
		{
			get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); }
		}
	}
}

namespace UnityEngine.UI
{
	public class RawImage : MonoBehaviour
	{
		public Texture texture;

		public Texture mainTexture
		{
			get { return texture; }
		}
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
