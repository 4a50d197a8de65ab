/*
 * A placeable scene element with a position, click and move flags and an optional indicator. It is
 * in construction mode only while the element manager holds it as the construction element.
 */
using UnityEngine;

public class Element : MonoBehaviour
{
	public GameObject Indicator;

	public Vector3 Position { get; set; }

	public bool Clickable { get; set; } = true;

	public bool Movable { get; set; } = true;

	public float LiftingSize { get; set; } = 1f;

	public void HideIndicator()
	{
		if (Indicator != null)
			Indicator.SetActive(false);
	}

	public bool IsInConstructionMode()
	{
		return ElementManager.GetInstance().ConstructionElement == this;
	}
}
