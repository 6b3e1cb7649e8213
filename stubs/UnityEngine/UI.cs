// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems): graphics hold their colour, sprite and text; nothing is drawn.
using System;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour { }
	public class BaseEventData { }
	public class PointerEventData : BaseEventData
	{
		public Vector2 position { get; set; }
		public Camera enterEventCamera { get { return null; } }
	}
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp (PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit (PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag (PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
	}
	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
	}

	public abstract class BaseVertexEffect : UIBehaviour { }
	public class Shadow : BaseVertexEffect
	{
		public Color effectColor { get; set; } = new Color (0f, 0f, 0f, 0.5f);
	}
	public class Outline : Shadow { }

	public class ScrollRect : UIBehaviour
	{
		public Vector2 normalizedPosition { get; set; }
	}

}

namespace UnityEngine
{
	public sealed class RectTransformUtility
	{
		/// <summary>Screen pixels to the rect's local point: the rect's screen point is its origin.</summary>
		public static bool ScreenPointToLocalPointInRectangle (RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = screenPoint - UIPoints.ScreenPoint (rect);
			return true;
		}
	}

	static class UIPoints
	{
		/// <summary>A rect's screen point: the anchored positions up its RectTransform parents, from the screen centre.</summary>
		internal static Vector2 ScreenPoint (RectTransform rect)
		{
			Vector2 p = new Vector2 (Screen.width / 2f, Screen.height / 2f);
			for (Transform t = rect; t != null; t = t.parent) {
				RectTransform r = t as RectTransform;
				if (r != null) p = p + r.anchoredPosition;
			}
			return p;
		}
	}
}
