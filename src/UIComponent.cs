/*
 * Base of UI components: Init shows or hides the object, OnClick passes an id to the subscribers
 * of OnClickEvent and does nothing without any, and NotifyDataSetChanged is empty.
 */
using UnityEngine;

public class UIComponent : MonoBehaviour
{
	public delegate void OnClickListener(int id);
	// The component's owner listens here for its clicks.
	public event OnClickListener OnClickEvent;

	public GameObject Content
	{
		get { return gameObject; }
	}

	public virtual void Init(CanvasTag canvas, bool active = true)
	{
		gameObject.SetActive(active);
	}

	public virtual void NotifyDataSetChanged()
	{
	}

	public virtual void OnClick(int id)
	{
		if (OnClickEvent != null)
			OnClickEvent(id);
	}
}
