/*
 * Tracks a camera target and zoom. Each CenterCamera call pushes the current zoom before replacing
 * it, and PopZoom restores the latest pushed zoom, doing nothing when the stack is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour
{
	public const float ZoomFocus = 2f;

	private readonly Stack<float> m_Zooms = new Stack<float>();

	public float Zoom { get; private set; } = 1f;

	public Element Target { get; private set; }

	public void CenterCamera(Element element, float zoom, bool animated)
	{
		m_Zooms.Push(Zoom);
		Zoom = zoom;
		Target = element;
	}

	public void PopZoom()
	{
		if (m_Zooms.Count > 0)
			Zoom = m_Zooms.Pop();
	}
}
