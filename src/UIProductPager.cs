/*
 * Drives a scrolling product pager with bonus, country, close and tutorial buttons. Init refreshes
 * the coin and bonus texts and wires the fixed buttons. InitButtons builds one button per entity,
 * plus four CodeHunter buttons when GameManager.UseCodeHunter is set; it parents them into
 * Scrollbar.Columns and gives each its list position as click id. UpdateContent then fills those
 * buttons one frame later. OnClick sends negative ids to events or the tutorial dialog, and
 * non-negative ids to the scrollbar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;


public class UIProductPager : UIComponent
{
    [SerializeField]
    private GameObject m_CodeHunterPrefab = null;
    [SerializeField]
    private GameObject m_PagePrefab;

    private UIProductButton m_CodeHunterButton = null;

    /// <summary>
    /// Without a serialized prefab, this falls back to the first child UIProductButton's GameObject
    /// and caches it.
    /// </summary>
    private GameObject PagePrefab { get { return m_PagePrefab ?? (m_PagePrefab = GetComponentInChildren<UIProductButton>().gameObject); } set { m_PagePrefab = value; } }

    /// <summary>
    /// Negative ids keep the fixed buttons apart from product ids, which start at 0.
    /// </summary>
    private const int BONUS_BUTTON_ID = -3;
    private const int COUNTRY_BUTTON_ID = -4;
    private const int BUTTON_CLOSE_ID = -1;
    private const int BUTTON_TUT_ID = -2;
    /// <summary>
    /// Coins needed to enable the bonus button; the value is also shown in the description text.
    /// </summary>
    public const int ITEM_COUNT = 1;

    private SnappingScrollbar m_ScrollBar;
    private SnappingScrollbar Scrollbar { get { return m_ScrollBar ?? (m_ScrollBar = GetComponentInChildren<SnappingScrollbar>()); } }
    public LocalizedText TextHeader;
    public LocalizedText TextDescription;
    public Text TextCoin;
    private int Coins { get { return CashManager.GetInstance().GetValue(Currency.COINS); } }

    private List<UIProductButton> m_Buttons;
    private UIConditionalButton m_BonusButton;
    public UIConditionalButton BonusButton { get { return m_BonusButton ?? (m_BonusButton = GetComponentInChildren<UIConditionalButton>()); } }

    public Button ButtonClose;
    public Button ButtonTut;
    private Button m_CountryButton;

    [SerializeField]
    private List<Sprite> m_CodeHunterSprites = null;


    public delegate void BonusButtonClicked();
    public event BonusButtonClicked OnBonusButtonClick;

    public delegate void CountrySelectOpen();
    public event CountrySelectOpen OnCountrySelectOpened;


    public void Init()
    {
        // With 0 coins and ITEM_COUNT 1, the disabled text is formatted with 1, the number of
        // coins still missing.
        string descText = (Coins >= ITEM_COUNT) ?
            LanguageManager.GetInstance().GetString("ui_product_pager_btn_enabled") :
            string.Format(LanguageManager.GetInstance().GetString("ui_product_pager_btn_disabled"), ITEM_COUNT - Coins);
        BonusButton.SetActive(Coins >= ITEM_COUNT, descText);

        // Init destroys existing product buttons, so InitButtons has to run after it to rebuild
        // them.
        if (m_Buttons != null)
            Clear();

        TextHeader.Key = "ui_product_pager_header";
        TextDescription.text = string.Format(LanguageManager.GetInstance().GetString("ui_product_pager_description"), ITEM_COUNT);
        TextCoin.text = Coins.ToString();

        Scrollbar.Init();

        // Removing listeners first stops repeated Init calls from stacking handlers.
        ButtonClose.onClick.RemoveAllListeners();
        ButtonClose.onClick.AddListener(() => { OnClick(BUTTON_CLOSE_ID); });
        ButtonTut.onClick.RemoveAllListeners();
        ButtonTut.onClick.AddListener(() => { OnClick(BUTTON_TUT_ID); });
    }

    private void CreateButtons(int count, bool addCodeHunterButton = false)
    {
        // destroy CodeHunter button if it exists
        DestroyCodeHunterButton();

        if (m_Buttons != null)
            Clear();

        m_Buttons = new List<UIProductButton>();
        for (int i = 0; i < count; i++)
        {
            GameObject go = Instantiate(PagePrefab);
            UIProductButton btn = go.GetComponent<UIProductButton>();
            m_Buttons.Add(btn);
        }

        // check before creating the CodeHunter buttons
        if (!addCodeHunterButton)
            return;

        // The list is reversed afterwards, which puts the four CodeHunter buttons at indices 0-3
        // ahead of the products; WaitAndUpdateContent relies on this order.
        for (int i = 0; i < 4; i++)
        {
            GameObject go = Instantiate(m_CodeHunterPrefab);
            m_CodeHunterButton = go.GetComponent<UIProductButton>();

            m_Buttons.Add(m_CodeHunterButton);
        }

        // reverse button list, to be in the correct order
        m_Buttons.Reverse();

        StartCoroutine(InitCodeHunterButtonsRoutine());
    }

    private IEnumerator InitCodeHunterButtonsRoutine()
    {
        // wait for next frame, because CodeHunter buttons are created one frame later
        yield return new WaitForFixedUpdate();

        // Button i gets m_CodeHunterSprites[i], so the serialized list needs at least four
        // sprites.
        for (int i=0;i<4;++i)
            m_Buttons[i].SetProductSprite(m_CodeHunterSprites[i]);
    }

    private void DestroyCodeHunterButton()
    {
        if (m_CodeHunterButton == null)
            return;

        if (m_Buttons != null)
            m_Buttons.Remove(m_CodeHunterButton);

        DestroyImmediate(m_CodeHunterButton.gameObject);
        m_CodeHunterButton = null;
    }

    private void InitButtonListeners(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // The copied index becomes the click id, equal to the button's position in m_Buttons,
            // and OnClick uses it as the column index.
            int index = i;
            // Passing false keeps the prefab's local layout under the columns container.
            m_Buttons[index].transform.SetParent(Scrollbar.Columns.transform, false);
            var ui = m_Buttons[index].GetComponent<Button>();
            ui.onClick.RemoveAllListeners();
            ui.onClick.AddListener(() => { OnClick(index); });
        }
    }

    public void InitButtons(List<EANEntity> content)
    {
        BonusButton.Button.onClick.RemoveAllListeners();
        BonusButton.Button.onClick.AddListener(() => { OnClick(BONUS_BUTTON_ID); });

        // Null or empty content leaves the current buttons as they are, but the bonus button is
        // still rewired.
        if (content == null || content.Count < 1)
            return;

        // Listeners cover all of m_Buttons, so CodeHunter buttons get ids 0-3 too; UpdatePositions
        // runs only after the columns are filled.
        CreateButtons(content.Count, Singleton<GameManager>.GetInstance().UseCodeHunter);
        InitButtonListeners(m_Buttons.Count);
        Scrollbar.UpdatePositions();
    }

    public void InitCountryButton()
    {
        var buttons = GetComponentsInChildren<Button>(true);
        // First throws if no button, including inactive ones, is named country_button in any
        // letter case.
        m_CountryButton = buttons.First(b => b.name.ToLower() == "country_button");

        m_CountryButton.onClick.RemoveAllListeners();
        m_CountryButton.onClick.AddListener(() => { OnClick(COUNTRY_BUTTON_ID); });

        UpdateCountryButton(LanguageManager.GetInstance().CountryCode);
    }

    public void UpdateCountryButton(CountryCode country)
    {
        // The enum name, lowercased, is appended to the flag texture path.
        var sprite = Singleton<SpriteLoader>.GetInstance().TryGetSprite("Textures/UI/Flags/ui_flag_" + country.ToString().ToLower());
        m_CountryButton.GetComponent<Image>().sprite = sprite;
    }

    public void UpdateContent(List<EANEntity> content, Dictionary<EANEntity, bool> scanned)
    {
        // Content must match the order and count given to InitButtons, and every entity needs a
        // key in scanned, or the dictionary lookup throws.
        StartCoroutine(WaitAndUpdateContent(content, scanned));
    }

    private IEnumerator WaitAndUpdateContent(List<EANEntity> content, Dictionary<EANEntity, bool> scanned)
    {
        if (content == null)
            yield break;

        yield return new WaitForEndOfFrame();

        // With three entities and CodeHunter on, buttons 4-6 receive entities 0-2.
        if(Singleton<GameManager>.GetInstance().UseCodeHunter)
        {
            // 4 CodeHunter buttons are first buttons => we have to start at 4
            for (int i = 4; i < content.Count+4; ++i)
                m_Buttons[i].Init(content[i-4], scanned[content[i-4]]);
        }
        else
        {
            for (int i = 0; i < content.Count; ++i)
                m_Buttons[i].Init(content[i], scanned[content[i]]);
        }
    }

    public void UpdateAmountScanned(int amount)
    {
        string descText = (Coins >= ITEM_COUNT) ?
            LanguageManager.GetInstance().GetString("ui_product_pager_btn_enabled") :
            string.Format(LanguageManager.GetInstance().GetString("ui_product_pager_btn_disabled"), ITEM_COUNT - amount);
        BonusButton.SetActive(Coins >= ITEM_COUNT, descText);

        Singleton<SoundManager>.GetInstance().Play(SoundTag.FX_MINIGAME_END_COLLECT, false, 1f);
        TextCoin.text = Coins.ToString();
    }

    public override void OnClick(int id)
    {
        switch (id)
        {
            case COUNTRY_BUTTON_ID:
                if (OnCountrySelectOpened != null)
                    OnCountrySelectOpened();
                break;
            case BONUS_BUTTON_ID:
                if (OnBonusButtonClick != null)
                    OnBonusButtonClick();
                break;
            case BUTTON_TUT_ID:
                Singleton<DialogManager>.GetInstance().CreateSlideShowDialog(SlideShowTag.BARCODE_SCANNER);
                break;
            default:
                // A product click scrolls to its column only if that column is not already the
                // target and the button is not Disabled; otherwise, and for -1 (close), the base
                // handler receives the id.
                if (id >= 0 && Scrollbar.TargetIndexX != id && !m_Buttons[id].Disabled)
                    Scrollbar.SetColumn(id);
                else
                    base.OnClick(id);
                break;
        }
    }

    public void Clear()
    {
        if (m_Buttons == null)
            return;
        // Destroy removes objects at the end of the frame, while DestroyCodeHunterButton uses
        // DestroyImmediate.
        foreach (var btn in m_Buttons)
            Destroy(btn.gameObject);
        m_Buttons.Clear();
    }

    public UIProductButton this[int key]
    {
        get
        {
            // A missing list or an out-of-range key returns null instead of throwing.
            if (m_Buttons == null || m_Buttons.Count < 1 || key < 0 || key >= m_Buttons.Count)
                return null;
            return m_Buttons[key];
        }
    }

    public void UpdateCoins()
    {
        StartCoroutine(WaitAndUpdateCoins());
    }

    private IEnumerator WaitAndUpdateCoins()
    {
        // Yielding null reads Coins one frame later.
        yield return null;
        TextCoin.text = Coins.ToString();
    }
}
