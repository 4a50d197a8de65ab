/*
 * Builds each dialog as a child of the manager. The dialog carries an Image whose sprite loads
 * from a resource path, and a Dialog whose close callback is the given action. A success dialog
 * also plays an effect parented at the dialog's origin; with autoClose set, it schedules Close
 * after duration seconds through Invoke.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DialogManager : Singleton<DialogManager>
{
	public Dialog CreateSlideShowDialog(SlideShowTag tag)
	{
		// BARCODE_SCANNER gives the path ending ui_slideshow_barcode_scanner.
		return CreateDialog("SlideShowDialog", "Textures/UI/SlideShows/ui_slideshow_" + tag.ToString().ToLower(), null);
	}

	public Dialog CreateSuccessDialog(string iconResId, EffectTag effect, UnityAction callback, bool autoClose, float duration)
	{
		Dialog dialog = CreateDialog("SuccessDialog", iconResId, callback);
		EffectManager.GetInstance().CreateEffect(effect, Vector3.zero, dialog.transform, 0).Play();

		if (autoClose)
			dialog.Invoke("Close", duration);

		return dialog;
	}

	private Dialog CreateDialog(string name, string iconResId, UnityAction callback)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(transform);
		go.AddComponent<Image>().sprite = SpriteLoader.GetInstance().TryGetSprite(iconResId);

		Dialog dialog = go.AddComponent<Dialog>();
		dialog.OnClose = callback;
		return dialog;
	}
}
