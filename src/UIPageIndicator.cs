/*
 * Shows a row of page dots built from one template Image found under Content. Init(count) clones
 * that template until Count items exist, hides any extra items and selects index 0. SetIndex
 * stores CurrentIndex, and NotifyDataSetChanged then recolours the first Count items. The selected
 * item gets the full primary colour and the others get the same colour at 25% alpha.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPageIndicator : UIComponent
{
    private const int COLOR_NORMAL = 0;
    private const int COLOR_SELECTED = 1;

    private List<Image> m_Items;
    private Color[] m_Colors;

    public int CurrentIndex { get; private set; }

    public int Count { get; private set; }

    public override void Init(CanvasTag canvas, bool active = true)
    {
        base.Init(canvas, active);
        
        // These fallbacks run only when nothing is assigned yet, so repeated Init calls keep the
        // existing items and colours.
        if (m_Items.NullOrEmpty())
        {
            m_Items = new List<Image>() { Content.GetComponentInChildren<Image>(true) };
            m_Items[0].name = string.Format("Item_{0}", 1);
        }

        if (m_Colors.NullOrEmpty())
        {
            m_Colors = CreateColors();
        }
    }

    public void Init(int count, int index = 0)
    {
        Init(CanvasTag.SCREEN, true);
        Count = count;

        UpdateItems();
    }

    public override void NotifyDataSetChanged()
    {
		base.NotifyDataSetChanged();

        for (int i = 0; i < Count; i++)
        {
            m_Items[i].color = i == CurrentIndex ? m_Colors[COLOR_SELECTED] : m_Colors[COLOR_NORMAL];
        }
    }

    public void SetIndex(int index)
    {
        CurrentIndex = index;
        NotifyDataSetChanged();
    }

    private Color[] CreateColors()
    {
        var color = ResourceManager.GetInstance().GetColor("primary_very_dark");
        return new Color[] { new Color(color.r, color.g, color.b, 0.25f), color };
    }

    private void UpdateItems()
    {
        var go = m_Items[0].gameObject;

        // The loop starts at the current item count, so only missing items are cloned; with one
        // template and a count of 5, four clones are made.
        for (int i = m_Items.Count; i < Count; i++)
        {
            var item = GameObject.Instantiate(go);
            item.transform.SetParent(go.transform.parent);
            item.name = string.Format("Item_{0}", 1);
            item.transform.localScale = Vector3.one;
            m_Items.Add(item.GetComponent<Image>());
        }

        m_Items.ToArray().ForEach((c, i) =>
        {
            c.gameObject.SetActive(i < Count);
        });

        SetIndex(0);
    }
}
