/*
 * Finds its Button and Text below itself on first access, inactive ones included, and caches them.
 * SetActive toggles only interactability and the label, not the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIConditionalButton : MonoBehaviour
{
	private Button m_Button;
	private Text m_Text;

	public Button Button
	{
		get { return m_Button ?? (m_Button = GetComponentInChildren<Button>(true)); }
	}

	public Text Text
	{
		get { return m_Text ?? (m_Text = GetComponentInChildren<Text>(true)); }
	}

	public void SetActive(bool active, string text)
	{
		Button.interactable = active;
		Text.text = text;
	}
}
