/*
 * An action-wheel entry that shows a product icon, a price tag and a "new" effect for whichever
 * shelf, baking station or advertisement was set last. Each SetItem overload clears the other two
 * references, so NotifyDataSetChanged can replay the current item without reloading its icon.
 * Shelf and baking items colour the price black or red by comparing it with the player's package
 * count or money. They also show as new on the first call for their id, which is recorded as
 * noticed in the market entity.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Linq;

public class UIProductWheelItem : UIActionWheelItem
{
    public const int TEXT_COLOR_NORMAL = 0;
    public const int TEXT_COLOR_INVALID = 1;

    private Image m_ImageIcon;
    private Text m_TagText;
    private Image m_TagIcon;

    private Shelf m_Shelf;
    private BakingStation m_BakingStation;
    private Advertisement m_Advertisement;

    // new icon animation
    private bool m_IsNew;
    private Sprite m_PriceTagIcon;
    private Effect m_NewEffect;

    private Color[] m_TextColors;

    #region Properties

    public bool IsNew 
    {
        get { return m_IsNew; }
        set
        {
            m_IsNew = value;
            OnIsNewChanged(value);
        }
    }

    public Effect NewEffect
    {
        get 
        {
            // The effect is created lazily and stopped at once, so the first IsNew = true both
            // creates it and plays it.
            return m_NewEffect ?? (m_NewEffect = CreateNewEffect());
        }
    }

    #endregion

    #region Inheritance

    public override void Init(CanvasTag canvas, int index, UIActionWheel context, bool active = true)
    {
        base.Init(canvas, index, context, active);

		m_Button.SetStateColors(ColorSetTertiary);

        m_ImageIcon = GetComponentsInChildren<Image>().FirstOrDefault(i => i.name.ToLower() == "icon");
        m_TagText = TagGroup.GetComponentInChildren<Text>(true);
        // Takes the second Image found under TagGroup, counting TagGroup itself; fewer than two
        // images throws.
        m_TagIcon = TagGroup.GetComponentsInChildren<Image>(true)[1];

        // The order matches TEXT_COLOR_NORMAL and TEXT_COLOR_INVALID.
        m_TextColors = new Color[] { Color.black, ResourceManager.GetInstance().GetColor("signal_negative") };

        HasTag = false; // no price-tag at startup
    }

    /// <summary>
    /// Turning on places the effect at the item's origin and plays it; turning off stops it only if
    /// it was created, so false before any true creates nothing.
    /// </summary>
    public void OnIsNewChanged(bool isNew)
    {
        if (isNew)
        {
            // show new icon
            NewEffect.transform.localPosition = Vector3.zero;
            NewEffect.Play();
        }
        else
        {
            // hide new icon
            if (m_NewEffect != null)
                m_NewEffect.Stop(true);
        }
    }

    public override void NotifyDataSetChanged()
    {
        base.NotifyDataSetChanged();

        // Passing false keeps the current sprite and refreshes only the price colour and the new
        // state.
        if (m_Shelf != null)
            SetItem(m_Shelf, false);

        else if (m_BakingStation != null)
            SetItem(m_BakingStation, false);

        else if (m_Advertisement != null)
            SetItem(m_Advertisement, false);

    }

    #endregion

    #region Methods

    public void SetItem(Shelf shelf, bool updateIcon = true)
    {
        m_Shelf = shelf;
        m_BakingStation = null;
        m_Advertisement = null;

        // get identical content index for a shelf group
        int index = shelf.Type == ProductGroup.CAMPAIGN ? Singleton<GameManager>.GetInstance().CampaignIndex - 1 : StartIndex;

        // index is CampaignIndex - 1 for campaign shelves and StartIndex otherwise; the lookups
        // add one back, so CampaignIndex 3 gives index 2 and lookups with 3.
        if (updateIcon)
            SetIcon(shelf.Type, index + 1);

        // Package shelves compare the package count against the package fill-up price and use the
        // pricing_2 icon; other shelves compare money against the fill-up value and use pricing_0.
        if (shelf.Type.HasPackageCurrency(shelf))
        {
            int price = shelf.GetPackageFillUpPrice();

            Color priceColor = shelf.Type.GetPackageCount(index + 1) >= price ? m_TextColors[TEXT_COLOR_NORMAL] : m_TextColors[TEXT_COLOR_INVALID];

            SetTag(string.Empty + price, priceColor, Singleton<SpriteLoader>.GetInstance().TryGetSprite("Textures/UI/ui_icon_pricing_2"));
        }

        else
        {
            int price = shelf.GetFillUpValue(index + 1);

            Color priceColor = CashManager.GetInstance().GetValue(Currency.MONEY) >= price ? m_TextColors[TEXT_COLOR_NORMAL] : m_TextColors[TEXT_COLOR_INVALID];

            SetTag(string.Empty + price, priceColor, Singleton<SpriteLoader>.GetInstance().TryGetSprite("Textures/UI/ui_icon_pricing_0"));
        }

        // check noticed status
        if (!Singleton<GameManager>.GetInstance().Market.Entity.IsNoticed(GetNoticedId()))
        {
            // Marking the id noticed here means the next SetItem or refresh for the same id sets
            // IsNew back to false.
            IsNew = true;
            Singleton<GameManager>.GetInstance().Market.Entity.SetNoticed(GetNoticedId(), true);
        }
        else
            IsNew = false;
    }

    public void SetItem(BakingStation bakingStation, bool updateIcon = true)
    {
        m_BakingStation = bakingStation;
        m_Shelf = null;
        m_Advertisement = null;

        if (updateIcon)
            SetIcon(ProductGroup.BACKERY, StartIndex + 1);

        int price = bakingStation.GetBakingPrice(StartIndex + 1);

        Color priceColor = CashManager.GetInstance().GetValue(Currency.MONEY) >= price ? m_TextColors[TEXT_COLOR_NORMAL] : m_TextColors[TEXT_COLOR_INVALID];

        SetTag(string.Empty + price, priceColor, Singleton<SpriteLoader>.GetInstance().TryGetSprite("Textures/UI/ui_icon_pricing_0"));

        // check noticed status
        if (!Singleton<GameManager>.GetInstance().Market.Entity.IsNoticed(GetNoticedId()))
        {
            IsNew = true;
            Singleton<GameManager>.GetInstance().Market.Entity.SetNoticed(GetNoticedId(), true);
        }
        else
            IsNew = false;
    }

    public void SetItem(Advertisement advertisement, bool updateIcon = true)
    {
        m_Advertisement = advertisement;
        m_Shelf = null;
        m_BakingStation = null;

        // Campaign advertisements use CampaignIndex unchanged, and other advertisements use
        // StartIndex + 1.
        if(updateIcon)
            SetIcon(m_Advertisement.LastSelectedProductGroup, m_Advertisement.LastSelectedProductGroup == ProductGroup.CAMPAIGN ? Singleton<GameManager>.GetInstance().CampaignIndex : StartIndex + 1);

        // Advertisements hide the tag and never show the new effect.
        HasTag = false;
        IsNew = false;
    }

    private void SetIcon(ProductGroup type, int index)
    {
        m_ImageIcon.sprite = Singleton<SpriteLoader>.GetInstance().TryGetProductUISprite(type, index);
    }

    private void SetTag(string text)
    {
        SetTag(text, Color.black);
    }

    private void SetTag(string text, string iconResId)
    {
        SetTag(text, Color.black);
    }

    /// <summary>
    /// A null iconResId keeps the current tag icon.
    /// </summary>
    private void SetTag(string text, Color color, string iconResId = null)
    {
        HasTag = true;

        m_TagText.text = text;
        m_TagText.color = color;

        if (iconResId != null)
        {
            m_TagIcon.sprite = Singleton<SpriteLoader>.GetInstance().TryGetSprite(iconResId);
        }
    }

    private void SetTag(string text, Color color, Sprite sprite)
    {
        HasTag = true;

        m_TagText.text = text;
        m_TagText.color = color;

        // A null sprite leaves the previous tag icon in place.
        if (sprite != null)
        {
            m_TagIcon.sprite = sprite;
        }
    }

    private string GetNoticedId()
    {
        // Anything but a shelf uses the BACKERY prefix, and the number comes from Index + 1 rather
        // than StartIndex; a shelf at Index 0 gives its type name followed by "_1".
        return (m_Shelf != null ? m_Shelf.Type : ProductGroup.BACKERY)+"_"+(Index + 1);
    }

    #endregion

    private Effect CreateNewEffect()
    {
        // The effect is parented to this item at its local origin and stays stopped until IsNew
        // turns it on.
        var effect = Singleton<EffectManager>.GetInstance().CreateEffect(EffectTag.NEW_CONTENT_ITEM, Vector3.zero, transform, 0);
        effect.transform.localPosition = Vector3.zero;
        effect.Stop(true);
        return effect;
    }
}
