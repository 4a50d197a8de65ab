/*
 * Runs the optional close callback, then destroys the dialog's own object.
 */
using UnityEngine;
using UnityEngine.Events;

public class Dialog : MonoBehaviour
{
	public UnityAction OnClose;

	public void Close()
	{
		if (OnClose != null)
			OnClose();

		Destroy(gameObject);
	}
}
