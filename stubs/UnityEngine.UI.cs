// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems): the
// components' state only; nothing is drawn, and the host delivers the pointer events.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public float fillAmount { get; set; } = 1f;

		// Sizes the object to its sprite.
		public void SetNativeSize()
		{
			((RectTransform)transform).sizeDelta = sprite == null ? new Vector2(0, 0) : sprite.size;
		}
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IBeginDragHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
