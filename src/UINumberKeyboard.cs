/*
 * Turns clicks on a serialized list of buttons into ButtonPressed calls that carry each button's
 * position in that list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UINumberKeyboard : MonoBehaviour
{
    [SerializeField]
    private List<Button> m_Buttons;

    public UnityAction<int> ButtonPressed;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < m_Buttons.Count; i++)
        {
            // Copying i gives each lambda its own value; a captured loop variable would pass
            // m_Buttons.Count to every listener.
            int index = i; 
            m_Buttons[i].onClick.AddListener(() => { if (ButtonPressed != null) ButtonPressed(index); });
        }
    }
    void OnKeyboardButtonPressed(int id)
    {
        Debug.Log("NumberKeyboardButtonPressed: " + id);
        if (ButtonPressed != null)
            ButtonPressed(id);
    }
}
