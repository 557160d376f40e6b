// Stand-in for Unity's UI, event system and scene manager (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.SceneManagement).
using System;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color (1f, 1f, 1f, 1f);
		public bool raycastTarget = true;

		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public sealed class Text : Graphic
	{
		public string text = "";
	}

	public sealed class Image : Graphic
	{
		public Sprite sprite;
	}

	public sealed class Button : Behaviour
	{
		public bool interactable = true;

		/// <summary>Scene data: the button's On Click.</summary>
		public Action onClick;
	}
}

namespace UnityEngine.EventSystems
{
	public struct RaycastResult
	{
		public GameObject gameObject;
	}

	public class PointerEventData
	{
		public RaycastResult pointerPressRaycast;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag (PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag (PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Engine.pendingScene = sceneName;
		}
	}
}
