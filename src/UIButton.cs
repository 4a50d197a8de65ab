using UnityEngine;
using UnityEngine.UI;

public class UIButton : Button
{
	// colors: the normal colour, then the disabled one.
	public void SetStateColors(Color[] colors)
	{
		GetComponent<Image>().color = interactable ? colors[0] : colors[1];
	}
}
