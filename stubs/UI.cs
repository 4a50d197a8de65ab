// Plain stand-in of Unity's UI, event system and events, written so the game's scripts run outside Unity; not Unity's code.
// Nothing is rendered or laid out; a drag on a ScrollRect moves its normalized position by the pointer's delta over the content's size.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		private readonly List<UnityAction> m_Listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) => m_Listeners.Add(call);
		public void RemoveAllListeners() => m_Listeners.Clear();

		public void Invoke()
		{
			foreach (UnityAction call in m_Listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void Start() { }
		protected virtual void OnDestroy() { }
	}

	public class PointerEventData
	{
		public Vector2 position { get; set; }
		public Vector2 pressPosition { get; set; }
		public Vector2 delta { get; set; }
		public GameObject pointerPress { get; set; }
	}

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }

	public interface IDragHandler { void OnDrag(PointerEventData eventData); }

	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }

	public class EventTrigger : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
		public Material material { get; set; }
		public Material materialForRendering => GetModifiedMaterial(material);

		public virtual Material GetModifiedMaterial(Material baseMaterial) => baseMaterial;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Text : Graphic
	{
		public string text { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public UnityEvent onClick { get; set; } = new UnityEvent();
	}

	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public RectTransform content { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		/// <summary>
		/// Defaults to false here and nothing reads it, unlike Unity, where inertia is on by
		/// default and keeps the content moving after a drag ends.
		/// </summary>
		public bool inertia { get; set; }
		public Vector2 velocity { get; set; }
		public float horizontalNormalizedPosition { get; set; }
		public float verticalNormalizedPosition { get; set; }

		public Vector2 normalizedPosition
		{
			get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
			set { horizontalNormalizedPosition = value.x; verticalNormalizedPosition = value.y; }
		}

		/// <summary>
		/// Does nothing here, unlike Unity, which records the pointer and content start positions
		/// that its drag then measures from.
		/// </summary>
		public void OnBeginDrag(PointerEventData eventData) { }

		public void OnDrag(PointerEventData eventData)
		{
			if (!enabled) return;
			if (horizontal) horizontalNormalizedPosition -= eventData.delta.x / content.rect.width;
			if (vertical) verticalNormalizedPosition -= eventData.delta.y / content.rect.height;
		}

		/// <summary>
		/// Empty here, while Unity clears its dragging flag.
		/// </summary>
		public void OnEndDrag(PointerEventData eventData) { }
	}

	public class LayoutGroup : UIBehaviour
	{
		public RectOffset padding { get; set; } = new RectOffset();
	}

	public class HorizontalLayoutGroup : LayoutGroup { }

	public class VerticalLayoutGroup : LayoutGroup { }

	public static class LayoutRebuilder
	{
		// No layout engine runs here: the request has nothing to rebuild.
		public static void MarkLayoutForRebuild(RectTransform rect) { }
	}
}
