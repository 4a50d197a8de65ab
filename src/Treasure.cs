/*
 * A clickable treasure with a tag and a position, whose IsActive is its object's own active flag.
 * Special events register as handlers and receive each pointer click on it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Treasure : MonoBehaviour, IPointerClickHandler
{
	private readonly List<SpecialEvent> m_InputEventHandlers = new List<SpecialEvent>();

	public TreasureTag Type { get; private set; }

	public Vector3 Position { get; private set; }

	public bool IsActive
	{
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}

	public void Init(TreasureTag type, Vector3 position, bool active)
	{
		Type = type;
		Position = position;
		IsActive = active;
	}

	public void AddInputEventHandler(SpecialEvent handler)
	{
		m_InputEventHandlers.Add(handler);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Handlers run in registration order; a handler added twice gets each click twice.
		m_InputEventHandlers.ForEach(h => h.OnSingleClick(eventData));
	}

	public void OnDiscovered(Element element)
	{
		Debug.Log(name + " discovered under " + element.name);
	}
}
