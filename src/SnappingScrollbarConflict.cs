/*
 * Sits on a ScrollRect nested inside another one and hands drags that run mostly along the other
 * axis to the parent ScrollRect and its SnappingScrollbar. Init picks that axis: if this
 * ScrollRect scrolls vertically, horizontal drags go to the parent, and otherwise vertical drags
 * do. While a drag is handed over, this ScrollRect is disabled and the parent receives the begin,
 * drag and end events. Both are restored on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//So this handles situation when there is a scrollview added to the other
[RequireComponent(typeof(ScrollRect))]
public class SnappingScrollbarConflict : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	private ScrollRect m_ScrollRect;
	private bool m_ScrollOther;
	private bool m_ScrollOtherHorizontally;

	[SerializeField] private ScrollRect m_ParentScrollRect;
	[SerializeField] private SnappingScrollbar m_ParentSnappingScrollbar;

	public ScrollRect ScrollRect
	{
		get { return m_ScrollRect ?? (m_ScrollRect = gameObject.GetComponent<ScrollRect>()); }
	}

	//Use this for custom assignment of parent ScrollRect
	public void Init()
	{
		// Stores which axis goes to the parent; the checks that follow only log, so no setup is
		// refused.
		m_ScrollOtherHorizontally = ScrollRect.vertical;

		if (m_ScrollOtherHorizontally)
		{
			if (ScrollRect.horizontal) Debug.Log("You have added the SecondScrollRect to a scroll view that already has both directions selected");

			if (m_ParentScrollRect == null)
			{
				Debug.Log("Please Assging parrent ScrollRect!");
				return;
			}

			if (!m_ParentScrollRect.horizontal) Debug.Log("The other scroll rect doesnt support scrolling horizontally");
		}

		if (m_ParentScrollRect == null)
		{
			Debug.Log("Please Assging parrent ScrollRect!");
			return;
		}

		if (!m_ParentScrollRect.vertical) Debug.Log("The other scroll rect doesnt support scrolling vertically");
	}

	public void Init(ScrollRect parentRect, SnappingScrollbar parentScrollbar)
	{
		m_ParentScrollRect = parentRect;
		m_ParentSnappingScrollbar = parentScrollbar;
		Init();
	}

#region IBeginDragHandler implementation

	void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
	{
		if (m_ParentScrollRect == null || m_ParentSnappingScrollbar == null) return;

		// Compares how far the pointer moved from the press point on each axis. On a vertically
		// scrolling child, a move of (30, 10) goes to the parent, while a tie stays with this
		// ScrollRect.
		float x = Mathf.Abs(eventData.position.x - eventData.pressPosition.x);
		float y = Mathf.Abs(eventData.position.y - eventData.pressPosition.y);

		if (m_ScrollOtherHorizontally ? x > y : y > x)
		{
			m_ScrollOther = true;
			ScrollRect.enabled = false;
			m_ParentScrollRect.OnBeginDrag(eventData);
			m_ParentSnappingScrollbar.OnBeginDragResolve();
		}
	}

#endregion

#region IDragHandler implementation

	void IDragHandler.OnDrag(PointerEventData eventData)
	{
		if (m_ParentScrollRect == null || eventData == null) return;
		if (m_ScrollOther) m_ParentScrollRect.OnDrag(eventData);
	}

#endregion

#region IEndDragHandler implementation

	void IEndDragHandler.OnEndDrag(PointerEventData eventData)
	{
		// Ignores drags that were never handed over, so a drag that began on this ScrollRect ends
		// normally.
		if (!m_ScrollOther || m_ParentScrollRect == null || m_ParentSnappingScrollbar == null) return;

		m_ScrollOther = false;
		ScrollRect.enabled = true;
		m_ParentScrollRect.OnEndDrag(eventData);
		m_ParentSnappingScrollbar.OnEndDragResolve();
	}
#endregion
}
