/*
 * An action-wheel item: Init stores its index and wheel and finds the first UIButton below it,
 * inactive ones included. HasTag shows or hides the tag group.
 */
using UnityEngine;

public class UIActionWheelItem : UIComponent
{
	public GameObject TagGroup;

	protected UIButton m_Button;

	public int Index { get; private set; }

	public UIActionWheel Context { get; private set; }

	public int StartIndex
	{
		// The wheel's start offset by the item's index, e.g. start 3 and index 2 give 5.
		get { return Context.StartIndex + Index; }
	}

	public bool HasTag
	{
		get { return TagGroup.activeSelf; }
		set { TagGroup.SetActive(value); }
	}

	protected Color[] ColorSetTertiary
	{
		get { return new Color[] { ResourceManager.GetInstance().GetColor("tertiary"), ResourceManager.GetInstance().GetColor("tertiary_disabled") }; }
	}

	public virtual void Init(CanvasTag canvas, int index, UIActionWheel context, bool active = true)
	{
		base.Init(canvas, active);

		Index = index;
		Context = context;
		m_Button = GetComponentInChildren<UIButton>(true);
	}
}
