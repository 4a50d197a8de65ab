/*
 * Displays one product entry. Init keeps its own EANEntity, toggles the fair/bio badge and fills
 * in the name, icon and scanned state. ShowComplete swaps the success and footer icons, half-fades
 * the product image and sets Disabled, which the pager checks before scrolling to a button.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIProductButton : MonoBehaviour
{
    private EANEntity m_Entity;
    public EANEntity Entity
    {
        get { return m_Entity; }
    }

    public Image Icon_Success;
    public Image Icon_Product;
    public Image Icon_Footer;
    public Image Icon_FairBio;
    public Text Product_Name;
	public bool Disabled = false;
    public bool AlreadyScanned = false;


    public void Init(EANEntity info, bool scanned)
    {
        // Entity refers to a new instance filled through CopyFrom, not to the caller's object.
        m_Entity = new EANEntity();
        m_Entity.CopyFrom(info);
        Icon_FairBio.SetVisible(info.IsFairBio);
        UpdateView(info.Icon, info.Name, scanned);
    }

    public void UpdateView(Sprite icon, string productName, bool complete)
    {
        AlreadyScanned = complete;
		Product_Name.text = productName;
        SetProductSprite(icon);
        ShowComplete(complete);
    }

    public void SetProductSprite(Sprite icon)
    {
        Icon_Product.sprite = icon;
    }

    public void ShowComplete(bool complete)
    {
        Icon_Success.SetVisible(complete);
        Icon_Footer.SetVisible(!complete);
        Icon_Product.color = complete ? new Color(1.0f, 1.0f, 1.0f, 0.5f) : Color.white;
		Disabled = complete;
    }
}
